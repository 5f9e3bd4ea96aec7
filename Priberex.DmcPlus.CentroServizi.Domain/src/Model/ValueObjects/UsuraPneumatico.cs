/*
 * Tread wear of a tyre measured at three points (inner, centre, outer), each optional.
 * UsuraCritica flags critical wear and ToString formats the three readings.
 */
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class UsuraPneumatico : ValueObject<UsuraPneumatico>
{
    [JsonInclude]
    public Maybe<Quantita> Interno { get; private set; }

    [JsonInclude]
    public Maybe<Quantita> Centro { get; private set; }

    [JsonInclude]
    public Maybe<Quantita> Esterno { get; private set; }

    [JsonConstructor]
    public UsuraPneumatico(Maybe<Quantita> interno, Maybe<Quantita> centro, Maybe<Quantita> esterno)
    {
        Interno = interno;
        Centro = centro;
        Esterno = esterno;
    }

    public bool UsuraCritica()
    {
        // A reading counts as critical when it is above 0 and at most 2. For example, Centro at
        // 1.5 makes the result true, while Interno at 0 or Nothing is ignored.
        var usuraCritica = 2;

        return Interno.Match(x => x.Value > 0 && x.Value <= usuraCritica, false) ||
               Centro.Match(x => x.Value > 0 && x.Value <= usuraCritica, false) ||
               Esterno.Match(x => x.Value > 0 && x.Value <= usuraCritica, false);
    }

    public override string ToString()
    {
        // Only positive readings are printed. A zero or negative reading shows "--", and a missing
        // Esterno also shows "--", whereas a missing Centro or Interno shows "-".
        return $"E: {Esterno.Match(x => x.Value > 0 ? x.Value.ToString() : "--", "--")}- " +
               $"C: {Centro.Match(x => x.Value > 0 ? x.Value.ToString() : "--", "-")} - " +
               $"I: {Interno.Match(x => x.Value > 0 ? x.Value.ToString() : "--", "-")}";
    }
}
