/*
 * Carries the outcome of creating a vehicle. The constructor is private, so callers build results
 * through Ok or Ko, and each of these fills one id and leaves the other as Guid.Empty.
 */
using System;

namespace Priberex.DmcPlus.Application.Services.CommandServices
{
    public record RisultatoCreazioneVeicolo
    {
        public bool Creato { get; init; }
        public Guid IdVeicoloCreato { get; init; }
        public Guid IdVeicoloDuplicato { get; init; }

        private RisultatoCreazioneVeicolo(
            bool creato,
            Guid idVeicoloCreato,
            Guid idVeicoloDuplicato
            )
        {
            Creato = creato;
            IdVeicoloCreato = idVeicoloCreato;
            IdVeicoloDuplicato = idVeicoloDuplicato;
        }
        public static RisultatoCreazioneVeicolo Ok(Guid idVeicoloCreato)
        {
            return new(true, idVeicoloCreato, Guid.Empty);
        }
        /// <summary>
        /// Failure case: Creato is false and the id refers to the existing duplicate vehicle.
        /// </summary>
        public static RisultatoCreazioneVeicolo Ko(Guid idVeicoloDuplicato)
        {
            return new(false, Guid.Empty, idVeicoloDuplicato);
        }
    }
}
