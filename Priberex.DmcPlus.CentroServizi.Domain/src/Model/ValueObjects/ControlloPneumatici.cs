/*
 * Splits tyre checks into those for tyres in use and those for dismounted tyres, each held as an
 * ImmutableList, plus an optional spare wheel check. Both constructors copy the two sequences.
 * Only the three-argument constructor sets the spare wheel check; otherwise it stays Nothing.
 */
using Priberex.DddInfrastructure.Core;
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class ControlloPneumatici : ValueObject<ControlloPneumatici>
{
    [JsonInclude]
    public Maybe<ControlloRuotaScorta> ControlloRuotaScorta { get; private set; } = new Nothing<ControlloRuotaScorta>();

    [JsonInclude]
    public ImmutableList<ControlloPneumatico> ControlliPneumaticiInUso { get; private set; } = ImmutableList<ControlloPneumatico>.Empty;

    [JsonInclude]
    public ImmutableList<ControlloPneumatico> ControlliPneumaticiSmontati { get; private set; } = ImmutableList<ControlloPneumatico>.Empty;

    [Obsolete]
    public ControlloPneumatici()
    {
    }

    public ControlloPneumatici(IEnumerable<ControlloPneumatico> controlliPneumaticiInUso, IEnumerable<ControlloPneumatico> controlliPneumaticiSmontati)
    {
        // ToImmutableList copies the sequence, so the lists stay fixed even if the caller's source
        // changes later.
        this.ControlliPneumaticiInUso = ImmutableList.ToImmutableList(controlliPneumaticiInUso);

        this.ControlliPneumaticiSmontati = ImmutableList.ToImmutableList(controlliPneumaticiSmontati);
    }

    public ControlloPneumatici(IEnumerable<ControlloPneumatico> controlliPneumaticiInUso, IEnumerable<ControlloPneumatico> controlliPneumaticiSmontati, ControlloRuotaScorta controlloRuotaScorta)
    {
        this.ControlliPneumaticiInUso = ImmutableList.ToImmutableList(controlliPneumaticiInUso);

        this.ControlliPneumaticiSmontati = ImmutableList.ToImmutableList(controlliPneumaticiSmontati);

        // The spare wheel check is the only value wrapped into Maybe here; the two-argument
        // overload keeps the Nothing default.
        this.ControlloRuotaScorta = controlloRuotaScorta.ToMaybe();
    }
}
