/*
 * Plain data carrier of three strings, a string sequence and a Guid list, with no behavior.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Priberex.DmcPlus.Application.Services.Commands
{
    public class ModificaEsitoControlloLampadaCommand
    {
        public string TipoEsito { get; set; }
        public string Codice { get; set; }
        public string Commento { get; set; }
        /// <summary>
        /// Both collections start empty rather than null.
        /// </summary>
        public IEnumerable<string> Motivazioni { get; set; } = Enumerable.Empty<string>();
        public List<Guid> ListaFoto { get; set; } = new List<Guid>();
    }
}
