/*
 * Immutable command naming a vehicle and the client id to set as its owner.
 */
using System;

namespace Priberex.DmcPlus.Application.Services.Commands
{
    public record CambiaProprietarioVeicoloCommand(Guid IdVeicolo, Guid IdCliente);
}
