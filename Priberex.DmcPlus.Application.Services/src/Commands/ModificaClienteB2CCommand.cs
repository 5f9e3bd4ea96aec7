namespace Priberex.DmcPlus.Application.Services.Commands;

/// <summary>
/// Changes the data of the private customer with the given Id; a null or empty
/// IdTemplateMasterCheck removes the customer's default template.
/// </summary>
public class ModificaClienteB2CCommand
{
    public Guid Id { get; set; }
    public string Nome { get; set; }
    public string Cognome { get; set; }
    public string Cellulare { get; set; }
    public string Telefono { get; set; }
    public string Cap { get; set; }
    public string Comune { get; set; }
    public string Email { get; set; }
    public string Indirizzo { get; set; }
    public string Provincia { get; set; }
    public string Nazione { get; set; }
    public Guid? IdTemplateMasterCheck { get; set; }
}
