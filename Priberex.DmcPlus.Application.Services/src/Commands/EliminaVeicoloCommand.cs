/*
 * Immutable positional record pairing an Identificativo and a CodiceCentro string, with equality
 * over both values.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.Application.Services.Commands;

public record EliminaVeicoloCommand(Identificativo Identificativo, string CodiceCentro);
