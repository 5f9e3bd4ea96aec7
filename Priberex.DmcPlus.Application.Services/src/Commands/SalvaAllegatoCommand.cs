/*
 * Positional record pairing an aggregate type name and Guid with raw bytes and a file name;
 * equality compares the byte array by reference.
 */
using System;

namespace Priberex.DmcPlus.Application.Services.Commands
{
    public record SalvaAllegatoCommand(string AggregateType, Guid AggregateId, byte[] Contenuto, string NomeFile);
}
