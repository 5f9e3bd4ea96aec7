/*
 * Declares creators of LongRunningOperation instances for exports. The two SchedaDiLavoro exports
 * share one parameter type and differ only in Excel or CSV output.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

public interface ILongRunningOperationFactory
{
    LongRunningOperation EsportazioneSchedeExcel(ExportSchedaDiLavoroQueryParameters parameters);

    LongRunningOperation EsportazioneSchedeCsv(ExportSchedaDiLavoroQueryParameters parameters);

    LongRunningOperation EsportazioneOrdiniDiLavoroExcel(ExportOrdineDiLavoroQueryParameters parameters);
}
