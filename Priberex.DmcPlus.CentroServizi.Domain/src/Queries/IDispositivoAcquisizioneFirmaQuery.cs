/*
 * Declares reads of DispositivoAcquisizioneFirma: one detail by Identity wrapped in Maybe, and the
 * sequence of configured devices for a Centro.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IDispositivoAcquisizioneFirmaQuery
{
    Task<Maybe<DettaglioDispositivoAcquisizioneFirma>> DettaglioDispositivoAcquisizioneFirma(Identity id);

    Task<IEnumerable<DettaglioDispositivoAcquisizioneFirma>> DispositiviConfigurati(Centro centro);
}
