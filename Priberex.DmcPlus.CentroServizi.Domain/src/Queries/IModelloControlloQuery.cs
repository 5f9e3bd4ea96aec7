/*
 * ModelloControllo reads: a detail by Identity wrapped in Maybe, and two duplicate checks that
 * each take a ModelloControlloMasterCheck aggregate.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IModelloControlloQuery
{
    Task<Maybe<DettaglioModelloControllo>> DettaglioModelloControlloAsync(Identity id);

    /// <summary>
    /// Both checks take the whole aggregate and return only a bool, so the caller builds or loads
    /// the ModelloControlloMasterCheck before asking.
    /// </summary>
    Task<bool> EsisteModelloControlloStessoTipo(ModelloControlloMasterCheck aggregate);

    Task<bool> EsisteModelloControlloConStessoCodice(ModelloControlloMasterCheck aggregate);
}
