/*
 * Plain data carrier shaped like the B2B command, with Nome and Cognome in place of RagioneSociale
 * and PartitaIva.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public class CreaClienteB2CCommand
{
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

    /// <summary>
    /// Sets no values, so every property starts out null.
    /// </summary>
    public CreaClienteB2CCommand()
    {
    }
}
