using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.Infrastructure.Services;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

/// <summary>
/// Each queued export is named after the operation that builds it and keeps its parameters as JSON,
/// together with their type, so the runner can read them back.
/// </summary>
internal class LongRunningOperationFactory : ILongRunningOperationFactory
{
    private readonly IJsonSerializerService jsonSerializerService;

    public LongRunningOperationFactory(IJsonSerializerService jsonSerializerService)
    {
        this.jsonSerializerService = jsonSerializerService;
    }

    public LongRunningOperation EsportazioneSchedeExcel(ExportSchedaDiLavoroQueryParameters parameters) =>
        Crea(nameof(EsportazioneSchedeExcel), parameters);

    public LongRunningOperation EsportazioneSchedeCsv(ExportSchedaDiLavoroQueryParameters parameters) =>
        Crea(nameof(EsportazioneSchedeCsv), parameters);

    public LongRunningOperation EsportazioneOrdiniDiLavoroExcel(ExportOrdineDiLavoroQueryParameters parameters) =>
        Crea(nameof(EsportazioneOrdiniDiLavoroExcel), parameters);

    private LongRunningOperation Crea<TParameters>(string nome, TParameters parameters) =>
        new(Identity.NewIdentity(), nome, typeof(TParameters), jsonSerializerService.Serialize(parameters));
}
