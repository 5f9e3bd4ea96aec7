namespace Priberex.DmcPlus.Application.Services.Commands;

/// <summary>
/// Creates a service centre of the property named by CodiceProprieta; the optional texts may be
/// null or blank.
/// </summary>
public class CreaCentroCommand
{
    public string CodiceProprieta { get; set; }
    public string CodiceCentro { get; set; }
    public string NomeCentro { get; set; }
    public string? NomeBreveCentro { get; set; }
    public string Email { get; set; }
    public string Indirizzo { get; set; }
    public string NumeroCivico { get; set; }
    public string Cap { get; set; }
    public string Localita { get; set; }
    public string Comune { get; set; }
    public string Provincia { get; set; }
    public string Nazione { get; set; }
    public string? NomeErp { get; set; }
    public string? Telefono { get; set; }
    public bool UsaVersioneLight { get; set; }
    public string? TestoIntroduttivoRecensioniGoogle { get; set; }
    public string? LinkRecensioniGoogle { get; set; }
    public string? AccountSms { get; set; }
}
