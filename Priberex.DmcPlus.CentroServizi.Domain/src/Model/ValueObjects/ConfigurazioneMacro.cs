/*
 * Pairs a list of Macro entries with a Pattern string. The constructor copies the list into an
 * ImmutableList, and the Obsolete constructor leaves an empty list with Pattern null.
 */
using Priberex.DddInfrastructure.Core;
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class ConfigurazioneMacro : ValueObject<ConfigurazioneMacro>
{
    [JsonInclude]
    public ImmutableList<Macro> Macros { get; private set; } = ImmutableList<Macro>.Empty;

    [JsonInclude]
    public string Pattern { get; private set; }

    [Obsolete]
    public ConfigurazioneMacro()
    {
    }

    public ConfigurazioneMacro(List<Macro> macros, string pattern)
    {
        this.Macros = macros.ToImmutableList();
        this.Pattern = pattern;
    }
}
