/*
 * Flat export row for one work item. Each row repeats the job sheet's dates, customer, vehicle,
 * state, centre and SMS flags next to the item's data: optional ERP line and article, tyre specs,
 * assigned and executing staff, prices, comment and execution status.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class ExportOrdineDiLavoroQueryModel
{
    public Guid IdSchedaDiLavoro { get; set; }
    public DateTime DataCreazione { get; set; }
    public DateTime? DataOraAppuntamento { get; set; }
    public DateTime? DataChiusura { get; set; }
    public string? RagioneSociale { get; set; }
    public string? Cognome { get; set; }
    public string? Nome { get; set; }
    /// <summary>
    /// These booleans only record whether a phone number and an email are present, so the row
    /// carries no contact values.
    /// </summary>
    public bool TelefonoValorizzato { get; set; }
    public bool EmailValorizzata { get; set; }
    public string? Marca { get; set; }
    public string? Modello { get; set; }
    public DateTime? DataProssimaRevisione { get; set; }
    public int? ChilometriAttuali { get; set; }
    public int? ChilometriPercorrenzaAnnui { get; set; }
    public bool RichiamoPerInversione { get; set; }
    public string? LivelloConsumoFreni { get; set; }
    public string? CreataDa { get; set; }
    public string? TerminataDa { get; set; }
    /// <summary>
    /// Item-level properties use init, so they can be set only during object initialisation. Most
    /// sheet-level ones use set and can be changed later.
    /// </summary>
    public int? NumeroRigaErp { get; init; }
    public string? CategoriaErp { get; init; }
    public string? CodiceArticolo { get; init; }
    public string TipoLavoro { get; init; } = string.Empty;
    public string CategoriaLavoro { get; init; } = string.Empty;
    public string Descrizione { get; init; } = string.Empty;
    public string? MarcaPneumatico { get; set; }
    public string? ModelloPneumatico { get; set; }
    public string? CategoriaPneumatico { get; set; }
    public string? Cai { get; set; }
    /// <summary>
    /// The tyre size and index fields are all nullable, and each one can be null on its own.
    /// </summary>
    public int? Larghezza { get; set; }
    public int? Rapporto { get; set; }
    public int? Diametro { get; set; }
    public int? IndiceCarico { get; set; }
    public string? IndiceVelocita { get; set; }
    public string AddettoAssegnato { get; init; } = string.Empty;
    public string AddettoEsecuzione { get; init; } = string.Empty;
    /// <summary>
    /// PrezzoComplessivo is stored rather than computed from PrezzoUnitario and Quantita, so
    /// nothing here keeps the three consistent. For example, 2 × 50 need not give 100.
    /// </summary>
    public decimal? PrezzoUnitario { get; init; }
    public decimal? Quantita { get; init; }
    public decimal? PrezzoComplessivo { get; init; }
    public string? Commento { get; init; }
    public bool Eseguito { get; init; }
    public DateTime? DataEsecuzione { get; init; }
    public string TipoMasterCheck { get; set; } = string.Empty;
    public bool SmsAvvisoAnomalieInviato { get; init; }
    public bool SmsAvvisoTermineLavoriInviato { get; init; }
    public bool SmsRingraziamentoVisitaInviato { get; init; }
    public string Stato { get; set; } = string.Empty;
    public string CodiceCentro { get; set; } = string.Empty;
    public string NomeCentro { get; set; } = string.Empty;
    public string TipoCliente { get; set; } = string.Empty;
    public string Privacy { get; set; } = string.Empty;
    public Guid IdCliente { get; set; }
    /// <summary>
    /// The client and the vehicle each have a required Guid plus optional CRM and ERP identifiers,
    /// which may be null.
    /// </summary>
    public string? IdClienteCrm { get; set; }
    public string? IdClienteErp { get; set; }
    public Guid IdVeicolo { get; set; }
    public string? IdVeicoloCrm { get; set; }
    public string? IdVeicoloErp { get; set; }
    public string Targa { get; set; } = string.Empty;
}
