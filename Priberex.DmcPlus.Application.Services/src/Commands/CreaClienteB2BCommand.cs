/*
 * Plain data carrier: ten settable string properties holding a B2B client's details, with no
 * validation or logic.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public class CreaClienteB2BCommand
{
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

    /// <summary>
    /// Assigns nothing, so each property stays null until the caller sets it.
    /// </summary>
    public CreaClienteB2BCommand()
    {
    }
}
