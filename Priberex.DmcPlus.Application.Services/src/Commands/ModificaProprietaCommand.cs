/*
 * Plain data carrier: an Id plus three unvalidated strings, CodiceProprieta, RagioneSociale and
 * PartitaIva.
 */
using System;

namespace Priberex.DmcPlus.Application.Services.Commands
{
    public class ModificaProprietaCommand
    {
        public Guid Id { get; set; }

        public string CodiceProprieta { get; set; }

        public string RagioneSociale { get; set; }

        public string PartitaIva { get; set; }
    }
}
