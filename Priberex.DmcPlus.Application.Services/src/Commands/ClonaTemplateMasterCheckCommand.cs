/*
 * Sealed command holding the source template id, plus the code, name and per-centre flag for the
 * clone.
 */
using System;

namespace Priberex.DmcPlus.Application.Services.Commands
{
    public sealed record ClonaTemplateMasterCheckCommand(Guid IdTemplateMasterCheckOriginale, bool SpecificoPerCentro, string Codice, string Nome);
}
