/*
 * Plain data carrier holding one Guid, a collection of Guids and a flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Priberex.DmcPlus.Application.Services.Commands
{
    public class ModificaEseguitoLavoroCommand
    {
        public Guid IdSchedaDiLavoro { get; set; }
        /// <summary>
        /// Starts as an empty sequence rather than null unless a caller assigns null.
        /// </summary>
        public IEnumerable<Guid> Ids { get; set; } = Enumerable.Empty<Guid>();
        public bool Eseguito { get; set; }
    }
}
