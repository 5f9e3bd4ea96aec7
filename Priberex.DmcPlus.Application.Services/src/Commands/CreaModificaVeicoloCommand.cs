/*
 * Settable data holder with no logic; every field except Identificativo starts null.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.Application.Services.Commands;

public class CreaModificaVeicoloCommand
{
    public Identificativo Identificativo { get; set; } = new();
    public Identificativo? Cliente { get; set; }

    /// <summary>
    /// CodiceCentro is nullable with no default here, unlike the other create-or-edit commands,
    /// where it starts as an empty string.
    /// </summary>
    public string? CodiceCentro { get; set; }
    public string? Targa { get; set; }
    public string? Alimentazione { get; set; }
    public string? TipoVeicolo { get; set; }
    public string? Marca { get; set; }
    public string? Modello { get; set; }
    public string? Motorizzazione { get; set; }
    public string? NumeroTelaio { get; set; }
    /// <summary>
    /// Numeric fields carry no range checks here, so negative or zero values pass through as given.
    /// </summary>
    public int? Cilindrata { get; set; }
    public DateTime? DataImmatricolazione { get; set; }
    public DateTime? DataProssimaRevisione { get; set; }
    public int? Km { get; set; }
    public int? KmPercorrenzaAnnui { get; set; }
    public int? KmIntervalloTagliando { get; set; }

    public AnagraficaGestore? Gestore { get; set; }
    public AnagraficaPersona? Driver { get; set; }
}
