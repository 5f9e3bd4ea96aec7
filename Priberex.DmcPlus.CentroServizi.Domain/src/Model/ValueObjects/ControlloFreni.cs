/*
 * Collects the per-wheel brake checks in an ImmutableList. The constructor turns the given
 * sequence into a fixed copy, and the Obsolete constructor keeps the list empty.
 */
using Priberex.DddInfrastructure.Core;
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class ControlloFreni
{
    [JsonInclude]
    public ImmutableList<ControlloFrenoRuota> ControlliFreni { get; private set; } = ImmutableList<ControlloFrenoRuota>.Empty;

    [Obsolete]
    public ControlloFreni()
    {
    }
    public ControlloFreni(IEnumerable<ControlloFrenoRuota> controlliFreni)
    {
        this.ControlliFreni = ImmutableList.Create(controlliFreni.ToArray());
    }
}
