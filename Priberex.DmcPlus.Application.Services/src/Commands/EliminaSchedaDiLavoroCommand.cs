/*
 * Immutable positional record combining an Identificativo with a CodiceCentro string, equal only
 * when both values match.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.Application.Services.Commands;

public record EliminaSchedaDiLavoroCommand(Identificativo Identificativo, string CodiceCentro);
