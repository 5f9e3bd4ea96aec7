/*
 * Turns work-order query models into an Excel file through the injected exporter, or queues a
 * work-order Excel export as a long-running operation that the repository saves. The direct path
 * returns the file at once. The queued path only persists an operation that the factory builds
 * from the query parameters, so no export happens inside that method.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.ImportExport.Core;
using Priberex.ImportExport.Core.Excel;

namespace Priberex.DmcPlus.Application.Services.ExportServices
{
    public class OrdineDiLavoroExportService : IOrdineDiLavoroExportService
    {
        private readonly IExcelExport excelExport;
        private readonly ILongRunningOperationRepository longRunningOperationRepository;
        private readonly ILongRunningOperationFactory longRunningOperationFactory;

        public OrdineDiLavoroExportService(IExcelExport excelExport,
            ILongRunningOperationRepository longRunningOperationRepository,
            ILongRunningOperationFactory longRunningOperationFactory)
        {
            this.excelExport = excelExport;
            this.longRunningOperationRepository = longRunningOperationRepository;
            this.longRunningOperationFactory = longRunningOperationFactory;
        }

        /// <summary>
        /// Returns the exporter's binary and file name only when it reports success. On failure
        /// both are null and isSuccess is false, so callers must check the flag before using
        /// Document.
        /// </summary>
        public (bool isSuccess, byte[] Document, string FileName) ExportOrdiniDiLavoroToExcel(IEnumerable<ExportOrdineDiLavoroQueryModel> ordiniDiLavoro)
        {
            var result = excelExport.Export(ordiniDiLavoro);

            if (result.Success)
            {
                return (true, result.FileBinary, result.FileName);
            }

            return (false, null, null);
        }

        /// <summary>
        /// Nothing is exported here. The factory turns the parameters into an operation, and the
        /// method completes once the repository has saved it.
        /// </summary>
        public async Task AccodaEsportazioneExcel(ExportOrdineDiLavoroQueryParameters parameters)
        {
            await longRunningOperationRepository.SaveAsync(longRunningOperationFactory.EsportazioneOrdiniDiLavoroExcel(parameters));
        }        

    }
}
