/*
 * Collects what the completed master-check model needs beyond the aggregates handed in: the
 * detected problems, tyres in use and removed tyres for the work sheet, plus the full list of fuel
 * types. The three sheet queries each parse the sheet's DmcId with the null-forgiving operator, so
 * the caller must supply a sheet whose DmcId is set. The results are awaited one after another and
 * passed together to MapAggregateToQueryModel.MapMasterCheckTerminato, and the mapped model is
 * wrapped with ToMaybe.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public class MasterCheckTerminatoQueryService : IMasterCheckTerminatoQueryService
{
    private readonly IProblemaRilevatoSchedaDiLavoroApiViewQuery problemaRilevatoSchedaDiLavoroApiViewQuery;
    private readonly IPneumaticoInUsoSchedaDiLavoroApiViewQuery pneumaticoInUsoSchedaDiLavoroApiViewQuery;
    private readonly IPneumaticoSmontatoSchedaDiLavoroApiViewQuery pneumaticoSmontatoSchedaDiLavoroApiViewQuery;
    private readonly ITipoAlimentazioneQuery tipoAlimentazioneQuery;

    public MasterCheckTerminatoQueryService(
        IProblemaRilevatoSchedaDiLavoroApiViewQuery problemaRilevatoSchedaDiLavoroApiViewQuery,
        IPneumaticoInUsoSchedaDiLavoroApiViewQuery pneumaticoInUsoSchedaDiLavoroApiViewQuery,
        IPneumaticoSmontatoSchedaDiLavoroApiViewQuery pneumaticoSmontatoSchedaDiLavoroApiViewQuery,
        ITipoAlimentazioneQuery tipoAlimentazioneQuery)
    {
        this.problemaRilevatoSchedaDiLavoroApiViewQuery = problemaRilevatoSchedaDiLavoroApiViewQuery;
        this.pneumaticoInUsoSchedaDiLavoroApiViewQuery = pneumaticoInUsoSchedaDiLavoroApiViewQuery;
        this.pneumaticoSmontatoSchedaDiLavoroApiViewQuery = pneumaticoSmontatoSchedaDiLavoroApiViewQuery;
        this.tipoAlimentazioneQuery = tipoAlimentazioneQuery;
    }

    /// <summary>
    /// The aggregates arrive already loaded by the caller, and this method performs no validation
    /// of its own.
    /// </summary>
    public async Task<Maybe<ApiMasterCheckTerminatoDmcQueryModel>> MasterCheckTerminato(
        Centro centro,
        RiepilogoSchedaDiLavoroApiQueryModel scheda,
        Cliente cliente,
        Veicolo veicolo,
        MasterCheck masterCheck)
    {
        // Each of the three queries receives the same identity, parsed again from DmcId for each
        // call.
        var problemiRilevati = await this.problemaRilevatoSchedaDiLavoroApiViewQuery
            .ProblemiRilevatiSchedaDiLavoroAsync(Identity.Parse(scheda.Identificativo.DmcId!));
        var pneumaticiInUso = await this.pneumaticoInUsoSchedaDiLavoroApiViewQuery
            .PneumaticiInUsoSchedaDiLavoroAsync(Identity.Parse(scheda.Identificativo.DmcId!));
        var pneumaticiSmontati = await this.pneumaticoSmontatoSchedaDiLavoroApiViewQuery
            .PneumaticiSmontatiSchedaDiLavoroAsync(Identity.Parse(scheda.Identificativo.DmcId!));
        // The fuel types are not filtered by sheet or vehicle; the whole list goes to the mapper.
        var tipiAlimentazione = await this.tipoAlimentazioneQuery
            .GetAllAsync();

        return MapAggregateToQueryModel.MapMasterCheckTerminato(
            centro,
            scheda,
            problemiRilevati,
            pneumaticiInUso,
            pneumaticiSmontati,
            cliente,
            veicolo,
            masterCheck,
            tipiAlimentazione).ToMaybe();
    }
}
