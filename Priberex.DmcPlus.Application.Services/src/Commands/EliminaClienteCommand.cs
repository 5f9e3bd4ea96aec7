/*
 * Immutable positional record pairing an Identificativo with a CodiceCentro string; instances are
 * equal when both values match.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.Application.Services.Commands;

public record EliminaClienteCommand(Identificativo Identificativo, string CodiceCentro);
