/*
 * An abstract base whose constructor passes a comparable struct value unchanged to
 * ComparableValueObject.
 */
using System;
using Priberex.DddInfrastructure.Core;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public abstract class ValorePositivo<T> : ComparableValueObject<T> where T : struct, IComparable, IComparable<T>
{
    public ValorePositivo(T valore)
        : base(valore) { }
}
