/*
 * Plain data carrier for a master-check change with no behaviour of its own: an Id, collections of
 * nested modify commands, and three boolean flags. PneumaticiInUso and PneumaticiSmontati share
 * one element type.
 */
using System;
using System.Collections.Generic;

namespace Priberex.DmcPlus.Application.Services.Commands
{
    public class ModificaMasterCheckCommand
    {
        public Guid Id { get; set; }
        public IEnumerable<ModificaControlloMasterCheckCommand> Controlli { get; set; }
        public IEnumerable<ModificaControlloPneumaticoCommand> PneumaticiInUso { get; set; }
        public IEnumerable<ModificaControlloPneumaticoCommand> PneumaticiSmontati { get; set; }
        public IEnumerable<ModificaControlloFrenoCommand> Freni { get; set; }
        public IEnumerable<ModificaControlloLampadaCommand> Lampade { get; set; }
        public bool Validato { get; set; }
        public bool HaErrori { get; set; }
        /// <summary>
        /// Defaults to true, so a caller that never sets it sends true.
        /// </summary>
        public bool SpostaVeicoloInSvolgimento { get; set; } = true;
    }
}
