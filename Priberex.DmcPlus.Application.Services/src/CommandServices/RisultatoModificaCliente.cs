/*
 * Carries the outcome of modifying a client: a success flag, plus the ids of similar B2C and B2B
 * clients when the change is refused. Unlike the creation result, it holds no client id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

public record RisultatoModificaCliente
{
    //Nota: non mostrato pubblicamente, solo con ok o ko i campi devono corrispondere
    private RisultatoModificaCliente(bool modificato, IEnumerable<Guid> idsClientiB2CSimili, IEnumerable<Guid> idsClientiB2BSimili)
    {
        Modificato = modificato;
        IdsClientiB2CSimili = idsClientiB2CSimili;
        IdsClientiB2BSimili = idsClientiB2BSimili;
    }

    public bool Modificato { get; init; }
    public IEnumerable<Guid> IdsClientiB2CSimili { get; init; }
    public IEnumerable<Guid> IdsClientiB2BSimili { get; init; }

    /// <summary>
    /// Success carries empty similarity lists, and Ko may also receive empty ones, so check
    /// Modificato rather than inferring the outcome from the lists.
    /// </summary>
    public static RisultatoModificaCliente Ok() => new(true, Enumerable.Empty<Guid>(), Enumerable.Empty<Guid>());

    public static RisultatoModificaCliente Ko(IEnumerable<Guid> idsClientiB2CSimili, IEnumerable<Guid> idsClientiB2BSimili) =>
        new(false, idsClientiB2CSimili, idsClientiB2BSimili);
}
