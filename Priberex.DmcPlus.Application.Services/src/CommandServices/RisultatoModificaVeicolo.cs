/*
 * Carries the outcome of modifying a vehicle. The constructor is private, so callers build results
 * through Ok or Ko.
 */
using System;

namespace Priberex.DmcPlus.Application.Services.CommandServices
{
    public record RisultatoModificaVeicolo
    {
        public bool Modificato { get; init; }
        public Guid IdVeicoloDuplicato { get; init; }

        /// <summary>
        /// The parameter named creato sets Modificato. IdVeicoloDuplicato stays Guid.Empty on
        /// success.
        /// </summary>
        private RisultatoModificaVeicolo(
            bool creato,
            Guid idVeicoloDuplicato
            )
        {
            Modificato = creato;
            IdVeicoloDuplicato = idVeicoloDuplicato;
        }
        public static RisultatoModificaVeicolo Ok()
        {
            return new(true, Guid.Empty);
        }
        public static RisultatoModificaVeicolo Ko(Guid idVeicoloDuplicato)
        {
            return new(false, idVeicoloDuplicato);
        }
    }
}
