/*
 * Mutable query model that groups a work sheet's nested detail objects, flags and acceptance data,
 * filled through setters rather than a constructor.
 */
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class DettaglioSchedaDiLavoro
{
    public Guid Id { get; set; }
    public Guid IdCentro { get; set; }
    public DettaglioClienteB2C ClienteB2C { get; set; }
    /// <summary>
    /// ClienteB2C is declared non-nullable, but ClienteB2B may be null.
    /// </summary>
    public DettaglioClienteB2B? ClienteB2B { get; set; }
    public DettaglioAppuntamento Appuntamento { get; set; }
    public TemplateMasterCheckQueryModel TemplateMasterCheck { get; set; }
    public DettaglioVeicolo Veicolo { get; set; }
    public DettaglioIspezioneVeicolo IspezioneVeicolo { get; set; }
    public bool PossibileSpostareInVeicoliDaFare { get; set; }
    public IEnumerable<DettaglioLavoro>? Lavori { get; set; }
    public DettaglioFirmaSchedaDiLavoro? Firma { get; set; }
    /// <summary>
    /// A YearMonth holds only a year and a month, with no day.
    /// </summary>
    public YearMonth? DataProssimaRevisione { get; set; }
    public string? Note { get; set; }
    public string CodiceStato { get; set; }
    public bool VersioneLight { get; set; }
    public int? KilometriAttuali { get; set; }
    public bool OrigineErp { get; set; }
    public bool LavoriAccettati { get; set; }
    /// <summary>
    /// The acceptance signature and date are nullable, and nothing here ties them to the
    /// LavoriAccettati flag.
    /// </summary>
    public string? FirmaAccettazioneLavori { get; set; }
    public LocalDateTime? DataAccettazioneLavori { get; set; }
}
