/*
 * Groups ControlloLampada entries into an ImmutableList. The constructor copies the input with
 * ToArray, and the Obsolete constructor leaves the list empty.
 */
using Priberex.DddInfrastructure.Core;
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class ControlloLampade : ValueObject<ControlloLampade>
{
    [JsonInclude]
    public ImmutableList<ControlloLampada> Lampade { get; private set; } = ImmutableList<ControlloLampada>.Empty;

    [Obsolete]
    public ControlloLampade()
    {
    }

    public ControlloLampade(IEnumerable<ControlloLampada> lampade)
    {
        this.Lampade = ImmutableList.Create(lampade.ToArray());
    }
}
