/*
 * Describes the spare wheel check: whether a spare is present and an optional outcome. Only the
 * Obsolete constructor exists, which leaves Presente false and the outcome Nothing.
 */
using Priberex.DddInfrastructure.Core;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class ControlloRuotaScorta : ValueObject<ControlloRuotaScorta>
{
    [JsonInclude]
    public bool Presente { get; private set; }

    [JsonInclude]
    public Maybe<EsitoControlloPneumatico> EsitoControllo { get; private set; } = new Nothing<EsitoControlloPneumatico>();

    [Obsolete]
    public ControlloRuotaScorta()
    { 
    }
}
