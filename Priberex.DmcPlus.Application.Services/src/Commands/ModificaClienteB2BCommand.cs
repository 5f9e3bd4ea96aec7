namespace Priberex.DmcPlus.Application.Services.Commands;

/// <summary>
/// Changes the data of the business customer with the given Id, with its contact person; a null or
/// empty IdTemplateMasterCheck removes the customer's default template.
/// </summary>
public class ModificaClienteB2BCommand
{
    public Guid Id { get; set; }
    public string RagioneSociale { get; set; }
    public string PartitaIva { get; set; }
    public string Cellulare { get; set; }
    public string Telefono { get; set; }
    public string Cap { get; set; }
    public string Comune { get; set; }
    public string Email { get; set; }
    public string Indirizzo { get; set; }
    public string Provincia { get; set; }
    public string Nazione { get; set; }
    public string ReferenteNome { get; set; }
    public string ReferenteCognome { get; set; }
    public string ReferenteRuolo { get; set; }
    public string ReferenteEmail { get; set; }
    public string ReferenteTelefono { get; set; }
    public string ReferenteCellulare { get; set; }
    public Guid? IdTemplateMasterCheck { get; set; }
}
