/*
 * Creates an SMS notification request for any aggregate root. It gets a fresh identity, the
 * notification type, the instant of the request, whether it was sent automatically and its data
 * string.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

internal class InvioNotificaSmsFactory : IInvioNotificaSmsFactory
{
    public InvioNotificaSms Crea(AggregateRoot aggregate, TipoNotificaSms tipoNotifica, Instant dataInvioRichiesta,
        bool inviatoAutomaticamente, string dati) =>
        new(Identity.NewIdentity(), aggregate, tipoNotifica, dataInvioRichiesta, inviatoAutomaticamente, dati);
}
