/*
 * Carries the outcome of creating a client: either success with the new client's id, or a refusal
 * with the ids of similar B2C and B2B clients. Callers build it only through the two static
 * factories, which fix how the flag pairs with the other fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

public record RisultatoCreazioneCliente
{
    //Nota: non mostrato pubblicamente, solo con ok o ko i campi devono corrispondere
    private RisultatoCreazioneCliente(bool creato, Guid idClienteCreato, IEnumerable<Guid> idsClientiB2CSimili, IEnumerable<Guid> idsClientiB2BSimili)
    {
        Creato = creato;
        IdClienteCreato = idClienteCreato;
        IdsClientiB2CSimili = idsClientiB2CSimili;
        IdsClientiB2BSimili = idsClientiB2BSimili;
    }

    public bool Creato { get; init; }
    public Guid IdClienteCreato { get; init; }
    public IEnumerable<Guid> IdsClientiB2CSimili { get; init; }
    public IEnumerable<Guid> IdsClientiB2BSimili { get; init; }

    public static RisultatoCreazioneCliente Ok(Guid idClienteCreato) => new(true, idClienteCreato, Enumerable.Empty<Guid>(), Enumerable.Empty<Guid>());

    /// <summary>
    /// A refusal sets IdClienteCreato to Guid.Empty, so check Creato before reading the id.
    /// </summary>
    public static RisultatoCreazioneCliente Ko(IEnumerable<Guid> idsClientiB2CSimili, IEnumerable<Guid> idsClientiB2BSimili) =>
        new(false, Guid.Empty, idsClientiB2CSimili, idsClientiB2BSimili);
}
