/*
 * Two parameterless reads, TecniciCentriAsync and AccettatoriCentriAsync, both return sequences of
 * the same ExportAddettiCentroQueryModel row shape.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IExportAddettiCentroViewQuery
{
    Task<IEnumerable<ExportAddettiCentroQueryModel>> TecniciCentriAsync();
    Task<IEnumerable<ExportAddettiCentroQueryModel>> AccettatoriCentriAsync();
}
