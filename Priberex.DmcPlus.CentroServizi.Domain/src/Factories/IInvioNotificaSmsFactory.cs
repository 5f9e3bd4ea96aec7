/*
 * Declares creation of an InvioNotificaSms record tied to any AggregateRoot. It carries the
 * TipoNotificaSms, the Instant the send was requested, whether it was sent automatically, and a
 * data string.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories
{
    public interface IInvioNotificaSmsFactory
    {
        InvioNotificaSms Crea(
            AggregateRoot aggregate,
            TipoNotificaSms tipoNotifica,
            Instant dataInvioRichiesta,
            bool inviatoAutomaticamente,
            string dati);
    }
}
