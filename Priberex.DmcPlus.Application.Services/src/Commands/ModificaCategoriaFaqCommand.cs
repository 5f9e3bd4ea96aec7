/*
 * Immutable positional record holding a Guid Id and three strings, all declared non-nullable.
 */
using System;

namespace Priberex.DmcPlus.Application.Services.Commands;

public record ModificaCategoriaFaqCommand(Guid Id, string Nome, string ColoreSfondo, string ColoreTesto);
