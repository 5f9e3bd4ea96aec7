/*
 * Records the brake check for one wheel position: whether the part is being replaced, the brake
 * type, and optional outcomes for the disc and the pad. The optional parts use Maybe and default
 * to Nothing, so an absent result is explicit rather than null. The two constructors differ only
 * in the disc measurements: the shorter one leaves both values as Nothing, and the longer one sets
 * them too.
 */
using Priberex.DddInfrastructure.Core;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class ControlloFrenoRuota : ValueObject<ControlloFrenoRuota>
{
    /// <summary>
    /// These constant codes name the two checks recorded here; this type does not reference either
    /// of them.
    /// </summary>
    public const string CodiceControlloDiscoFreno = "ControlloDiscoFreno";

    public const string CodiceControlloPastigliaFreno = "ControlloPastigliaFreno";

    [JsonInclude]
    public bool InSostituzione { get; private set; }

    [JsonInclude]
    public PosizionePneumatico PosizionePneumatico { get; private set; }

    [JsonInclude]
    public TipoFreno Tipo { get; private set; }

    [JsonInclude]
    public Maybe<EsitoControlloDiscoFreno> EsitoControlloDiscoFreno { get; private set; } = new Nothing<EsitoControlloDiscoFreno>();

    /// <summary>
    /// The manufacturer and measured disc values are decimals, and this type enforces no unit or
    /// range on them.
    /// </summary>
    [JsonInclude]
    public Maybe<decimal> DiscoFrenoMisuraCostruttore { get; private set; } = new Nothing<decimal>();

    [JsonInclude]
    public Maybe<decimal> DiscoFrenoMisuraRilevata { get; private set; } = new Nothing<decimal>();

    [JsonInclude]
    public Maybe<EsitoControlloPastigliaFreno> EsitoControlloPastigliaFreno { get; private set; } = new Nothing<EsitoControlloPastigliaFreno>();

    [Obsolete]
    public ControlloFrenoRuota()
    {
    }

    public ControlloFrenoRuota(
        PosizionePneumatico posizione,
        bool inSostituzione,
        TipoFreno tipo,
        Maybe<EsitoControlloDiscoFreno> esitoControlloDiscoFreno,
        Maybe<EsitoControlloPastigliaFreno> esitoControlloPastigliaFreno)
    {
        PosizionePneumatico = posizione;
        this.InSostituzione = inSostituzione;
        this.Tipo = tipo;
        this.EsitoControlloDiscoFreno = esitoControlloDiscoFreno;
        this.EsitoControlloPastigliaFreno = esitoControlloPastigliaFreno;
    }

    /// <summary>
    /// This overload is for when disc measurements are available; it sets the same fields as the
    /// shorter one plus both measurements.
    /// </summary>
    public ControlloFrenoRuota(
        PosizionePneumatico posizione,
        bool inSostituzione,
        TipoFreno tipo,
        Maybe<EsitoControlloDiscoFreno> esitoControlloDiscoFreno,
        Maybe<decimal> misuraCostruttore,
        Maybe<decimal> misuraRilevata,
        Maybe<EsitoControlloPastigliaFreno> esitoControlloPastigliaFreno)
    {
        PosizionePneumatico = posizione;
        this.InSostituzione = inSostituzione;
        this.Tipo = tipo;
        this.EsitoControlloDiscoFreno = esitoControlloDiscoFreno;
        this.DiscoFrenoMisuraCostruttore = misuraCostruttore;
        this.DiscoFrenoMisuraRilevata = misuraRilevata;
        this.EsitoControlloPastigliaFreno = esitoControlloPastigliaFreno;
    }
}
