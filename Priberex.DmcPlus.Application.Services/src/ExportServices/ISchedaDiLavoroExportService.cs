/*
 * Turns already loaded ExportSchedaDiLavoroQueryModel rows and addetti rows into Excel or CSV byte
 * arrays, each paired with a success flag. Only the Excel export also returns a file name.
 * Technicians and acceptors arrive as separate sequences of the same model type. Two methods take
 * filter parameters instead of rows and hand no document back to the caller.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

namespace Priberex.DmcPlus.Application.Services.ExportServices;

public interface ISchedaDiLavoroExportService
{
    (bool isSuccess, byte[] Document, string FileName) ExportSchedeDiLavoroToExcel(IEnumerable<ExportSchedaDiLavoroQueryModel> schedeDiLavoro, IEnumerable<ExportAddettiCentroQueryModel> tecnici,
        IEnumerable<ExportAddettiCentroQueryModel> accettatori);

    (bool isSuccess, byte[] Document) ExportSchedeDiLavoroToCsv(IEnumerable<ExportSchedaDiLavoroQueryModel> schedeDiLavoro);
    
    (bool isSuccess, byte[] Document) ExportControlliSchedeDiLavoroToCsv(IEnumerable<ExportSchedaDiLavoroQueryModel> schedeDiLavoro);
    
    (bool isSuccess, byte[] Document) ExportTecniciToCsv(IEnumerable<ExportAddettiCentroQueryModel> tecnici);
    
    (bool isSuccess, byte[] Document) ExportAccettatoriToCsv(IEnumerable<ExportAddettiCentroQueryModel> accettatori);
    
    /// <summary>
    /// Takes ExportSchedaDiLavoroQueryParameters instead of loaded rows and returns only a Task, so
    /// the caller gets no bytes back.
    /// </summary>
    Task AccodaEsportazioneExcel(ExportSchedaDiLavoroQueryParameters parameters);
    
    Task AccodaEsportazioneCsv(ExportSchedaDiLavoroQueryParameters parameters);
}
