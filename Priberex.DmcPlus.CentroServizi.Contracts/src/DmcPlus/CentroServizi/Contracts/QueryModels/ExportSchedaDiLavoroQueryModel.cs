/*
 * Export model with one instance per job sheet. It carries centre, customer, vehicle, dates,
 * validation staff and SMS flags, and nests the sheet's checks as a sequence of
 * ExportControlloMasterCheckQueryModel rows.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class ExportSchedaDiLavoroQueryModel
{
    public Guid IdSchedaDiLavoro { get; set; }
    public string Configurazione { get; set; } = string.Empty;
    public string TipoMasterCheck { get; set; } = string.Empty;
    /// <summary>
    /// Anomalie is a plain int that defaults to 0. Nothing here ties it to the number or outcomes
    /// of the items in Controlli.
    /// </summary>
    public int Anomalie { get; set; }
    public string Stato { get; set; } = string.Empty;
    public string CodiceCentro { get; set; } = string.Empty;
    public string NomeCentro { get; set; } = string.Empty;
    public string ComuneCentro { get; set; } = string.Empty;
    public string ProvinciaCentro { get; set; } = string.Empty;
    public string TipoCliente { get; set; } = string.Empty;
    public string Privacy { get; set; } = string.Empty;
    public DateTime DataCreazione { get; set; }
    public DateTime? DataOraAppuntamento { get; set; }
    public DateTime? DataChiusura { get; set; }
    public string? RagioneSociale { get; set; }
    public string? Cognome { get; set; }
    public string? Nome { get; set; }
    public bool TelefonoValorizzato { get; set; }
    public bool EmailValorizzata { get; set; }
    public string Targa { get; set; } = string.Empty;
    public string? Marca { get; set; }
    public string? Modello { get; set; }
    /// <summary>
    /// This is a full DateTime, unlike the YearMonth used for the same name in DettaglioVeicolo.
    /// </summary>
    public DateTime? DataProssimaRevisione { get; set; }
    public int? ChilometriAttuali { get; set; }
    public int? ChilometriPercorrenzaAnnui { get; set; }
    public bool RichiamoPerInversione { get; set; }
    public string? LivelloConsumoFreni { get; set; }
    public string? CreataDa { get; set; }
    public string? TerminataDa { get; set; }
    public string? PrimaValidazioneDa { get; set; }
    public string? UltimaValidazioneDa { get; set; }
    public string? ValidazioneKmDa { get; set; }
    public string? InConsegnaDa { get; set; }
    public Guid IdCliente { get; set; }
    public string? IdClienteCrm { get; set; }
    public string? IdClienteErp { get; set; }
    public Guid IdVeicolo { get; set; }
    public string? IdVeicoloCrm { get; set; }
    public string? IdVeicoloErp { get; set; }
    /// <summary>
    /// The SMS flags are init-only, so they are fixed once object initialisation ends.
    /// </summary>
    public bool SmsAvvisoAnomalieInviato { get; init; }
    public bool SmsAvvisoTermineLavoriInviato { get; init; }
    public bool SmsRingraziamentoVisitaInviato { get; init; }
    /// <summary>
    /// Defaults to an empty sequence, so code can enumerate it without a null check when no checks
    /// were assigned.
    /// </summary>
    public IEnumerable<ExportControlloMasterCheckQueryModel> Controlli { get; set; } =
        Enumerable.Empty<ExportControlloMasterCheckQueryModel>();
}
