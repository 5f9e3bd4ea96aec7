/*
 * Builds the finished master check model from already loaded aggregates and a scheda summary, so
 * the caller must load all of them first.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public interface IMasterCheckTerminatoQueryService
{
    Task<Maybe<ApiMasterCheckTerminatoDmcQueryModel>> MasterCheckTerminato(Centro centro, RiepilogoSchedaDiLavoroApiQueryModel scheda, Cliente cliente, Veicolo veicolo, MasterCheck masterCheck);
}
