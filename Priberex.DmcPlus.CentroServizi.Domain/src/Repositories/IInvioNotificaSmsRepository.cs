/*
 * Declares InvioNotificaSms persistence and a count of sends, as an int, for one aggregate root
 * and one notification type; the aggregate parameter accepts any AggregateRoot.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface IInvioNotificaSmsRepository : IRaiseEventsAuditedRepository<InvioNotificaSms>, DddInfrastructure.Core.IRepository<InvioNotificaSms>
{
    Task<int> NumeroInviiPerAggregate(AggregateRoot aggregate, TipoNotificaSms tipoNotifica);
}
