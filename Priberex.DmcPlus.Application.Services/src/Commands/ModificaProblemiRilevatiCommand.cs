/*
 * Plain data carrier with IdSchedaLavoro, IdProblemaRilevato, a Risposta string and a nested
 * ModificaLavoroCommand in DettaglioLavoro.
 */
using System;

namespace Priberex.DmcPlus.Application.Services.Commands
{
    public class ModificaProblemiRilevatiCommand
    {
        public Guid IdSchedaLavoro { get; set; }

        public Guid IdProblemaRilevato { get; set; }

        public string Risposta { get; set; }

        public ModificaLavoroCommand DettaglioLavoro { get; set; }
    }
}
