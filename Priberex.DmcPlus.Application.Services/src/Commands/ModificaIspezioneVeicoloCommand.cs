/*
 * Pairs a Guid with a nested ModificaValutazioneGenericaCommand; it holds no logic.
 */
using System;

namespace Priberex.DmcPlus.Application.Services.Commands
{
    public class ModificaIspezioneVeicoloCommand
    {
        public Guid IdSchedaDiLavoro { get; set; }

        /// <summary>
        /// Starts null unless set.
        /// </summary>
        public ModificaValutazioneGenericaCommand CondizioniVeicolo { get; set; }
    }
}
