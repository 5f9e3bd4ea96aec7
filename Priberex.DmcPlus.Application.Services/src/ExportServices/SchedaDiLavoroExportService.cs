/*
 * Turns work-order query rows into Excel or CSV documents and queues background export requests.
 * The Excel path builds one workbook in four steps: work orders, their controls, technicians and
 * acceptors. Each step's result is passed as lastOperation to the next, and the first failing step
 * makes the method return (false, null, null). The CSV methods produce one file per dataset
 * through a shared helper that writes semicolon-delimited text with the invariant culture. The
 * queueing methods export nothing themselves; they only save a long-running-operation record built
 * by the factory from the parameters.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.Application.Services.Resources;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.ImportExport.Core.Excel;
using System.Globalization;
using CsvHelper;
using CsvHelper.Configuration;

namespace Priberex.DmcPlus.Application.Services.ExportServices;
public class SchedaDiLavoroExportService : ISchedaDiLavoroExportService {
    private readonly IExcelExport excelExport;
    private readonly ILongRunningOperationRepository longRunningOperationRepository;
    private readonly ILongRunningOperationFactory longRunningOperationFactory;

    public SchedaDiLavoroExportService(
        IExcelExport excelExport,
        ILongRunningOperationRepository longRunningOperationRepository,
        ILongRunningOperationFactory longRunningOperationFactory
    ) {
        this.excelExport = excelExport;
        this.longRunningOperationRepository = longRunningOperationRepository;
        this.longRunningOperationFactory = longRunningOperationFactory;
    }

    public (bool isSuccess, byte[] Document, string FileName) ExportSchedeDiLavoroToExcel(
        IEnumerable<ExportSchedaDiLavoroQueryModel> schedeDiLavoro,
        IEnumerable<ExportAddettiCentroQueryModel> tecnici,
        IEnumerable<ExportAddettiCentroQueryModel> accettatori) {
        // The work-order sheet is written first; its result is the base that the later sheets
        // build on.
        var schedeResult = excelExport.Export(schedeDiLavoro, fileFormat: ExcelFileFormat.Xlsx);
        if (schedeResult.Success) {
            // Controls are flattened from every work order and sorted by parent id, so rows of one
            // work order sit together. LINQ's OrderBy is stable, which keeps their original order
            // within each work order. Note that schedeDiLavoro is enumerated a second time here.
            var controlliResult =
                excelExport.Export(
                    schedeDiLavoro.SelectMany(x => x.Controlli).OrderBy(x => x.IdSchedaDiLavoro),
                    fileFormat: ExcelFileFormat.Xlsx,
                    lastOperation: schedeResult);
            if (controlliResult.Success) {
                // Technicians and acceptors share the same row type, so the explicit sheetName is
                // what keeps them on separate sheets.
                var addettiResults = excelExport.Export(
                    tecnici,
                    sheetName: ExportAddettiCentroQueryModelConfiguration.SheetNameTecnici,
                    fileFormat: ExcelFileFormat.Xlsx,
                    lastOperation: controlliResult);
                if (addettiResults.Success) {
                    var accettatoriResults = excelExport.Export(
                        accettatori,
                        sheetName: ExportAddettiCentroQueryModelConfiguration.SheetNameAccettatori,
                        fileFormat: ExcelFileFormat.Xlsx,
                        lastOperation: addettiResults);
                    // Only the last step's bytes and file name are returned, since that result was
                    // built on all the earlier ones.
                    return accettatoriResults.Success
                        ? (true, accettatoriResults.FileBinary, accettatoriResults.FileName)
                        : (false, null, null);
                }

                return (false, null, null);
            }
            return (false, null, null);
        }
        return (false, null, null);
    }

    /// <summary>
    /// Each CSV covers a single dataset and no file name is returned, so the caller names the
    /// files.
    /// </summary>
    public (bool isSuccess, byte[] Document) ExportSchedeDiLavoroToCsv(IEnumerable<ExportSchedaDiLavoroQueryModel> schedeDiLavoro) {
        return WriteCsvFile(schedeDiLavoro);
    }

    public (bool isSuccess, byte[] Document) ExportControlliSchedeDiLavoroToCsv(IEnumerable<ExportSchedaDiLavoroQueryModel> schedeDiLavoro) {
        return WriteCsvFile(
            schedeDiLavoro.SelectMany(x => x.Controlli).OrderBy(x => x.IdSchedaDiLavoro));
    }

    public (bool isSuccess, byte[] Document) ExportTecniciToCsv(IEnumerable<ExportAddettiCentroQueryModel> tecnici) {
        return WriteCsvFile(tecnici);
    }

    public (bool isSuccess, byte[] Document) ExportAccettatoriToCsv(IEnumerable<ExportAddettiCentroQueryModel> accettatori) {
        return WriteCsvFile(accettatori);
    }

    /// <summary>
    /// Nothing is read or exported here; only the operation record produced by the factory is
    /// saved.
    /// </summary>
    public async Task AccodaEsportazioneExcel(ExportSchedaDiLavoroQueryParameters parameters) {
        await longRunningOperationRepository.SaveAsync(longRunningOperationFactory.EsportazioneSchedeExcel(parameters));
    }


    public async Task AccodaEsportazioneCsv(ExportSchedaDiLavoroQueryParameters parameters) {
        await longRunningOperationRepository.SaveAsync(longRunningOperationFactory.EsportazioneSchedeCsv(parameters));
    }

    /// <summary>
    /// The success flag is always true; an exception thrown while writing propagates instead of
    /// producing false.
    /// </summary>
    private static (bool success, byte[] file) WriteCsvFile<T>(IEnumerable<T> records) {
        using var ms = new MemoryStream();
        using var sw = new StreamWriter(ms);
        // The invariant culture writes numbers with '.' as the decimal separator, which stays
        // unambiguous beside the ';' delimiter.
        var configuration = new CsvConfiguration(CultureInfo.InvariantCulture)
        {
            Delimiter = ";"
        };
        // Disposing the CsvWriter at the end of this block flushes buffered text into the
        // MemoryStream before ToArray reads it.
        using (var csv = new CsvWriter(sw, configuration)) {
            csv.WriteRecords(records);
        }
        // MemoryStream.ToArray still returns the data after the stream is closed. The default
        // StreamWriter encoding is UTF-8 without a byte-order mark.
        return (true, ms.ToArray());
    }
}
