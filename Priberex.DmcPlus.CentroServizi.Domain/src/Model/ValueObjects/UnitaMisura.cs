/*
 * An abstract base that pairs a comparable struct value, held by ComparableValueObject, with a
 * unit symbol string.
 */
using Priberex.DddInfrastructure.Core;
using System;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public abstract class UnitaMisura<T> : ComparableValueObject<T> where T : struct, IComparable<T>
{
    [JsonInclude]
    public string Simbolo { get; private set; }

    [JsonConstructor]
    public UnitaMisura(T valore, string simbolo)
        : base(valore)
    {
        Simbolo = simbolo;
    }
}
