/*
 * Turns loaded export query models into an Excel byte array with a success flag and file name, or
 * starts an export from query parameters alone.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

namespace Priberex.DmcPlus.Application.Services.ExportServices;

public interface IOrdineDiLavoroExportService
{
    (bool isSuccess, byte[] Document, string FileName) ExportOrdiniDiLavoroToExcel(IEnumerable<ExportOrdineDiLavoroQueryModel> ordiniDiLavoro);
    Task AccodaEsportazioneExcel(ExportOrdineDiLavoroQueryParameters parameters);
}
