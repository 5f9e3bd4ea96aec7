/*
 * One flat export row per check, shown as an element of ExportSchedaDiLavoroQueryModel.Controlli.
 * It repeats sheet-level values such as appointment, centre, state, plate and configuration next
 * to the check's own code, description, outcome and validator.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class ExportControlloMasterCheckQueryModel
{
    public DateTime? DataOraAppuntamento { get; set; }
    public string? PrimaValidazioneDa { get; set; }
    public Guid IdSchedaDiLavoro { get; set; }
    public string CodiceCentro { get; set; } = string.Empty;
    public string Stato { get; set; } = string.Empty;
    public string Targa { get; set; } = string.Empty;
    public string Configurazione { get; set; } = string.Empty;
    public string TipoMasterCheck { get; set; } = string.Empty;
    public string? CodiceControllo { get; set; }
    public string? DescrizioneControllo { get; set; }
    public string? Esito { get; set; }
    public string? ExtraWorks { get; set; }
    public string? ValidatoDa { get; set; }
}
