/*
 * Represents a service interval, identified by its kilometre count, as one of seven fixed values.
 * Each value also lists the vehicle types it applies to and a description key. From maps an
 * integer to one of these values, FromNullable wraps that mapping in a Maybe, and GetAll lists all
 * seven in ascending order. Every static property builds a new instance on each read, and
 * FilterComparisonProperties hands only the Kilometri property to the base comparison. ToString
 * uses Descrizione as a resource key to get the localized text.
 */
using Priberex.DddInfrastructure.Core;
using System.Collections.Immutable;
using System.Reflection;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public sealed class IntervalloTagliando : ValueObject<IntervalloTagliando>
{
    [JsonInclude]
    public Kilometri Kilometri { get; private set; }
    [JsonInclude]
    public string Descrizione { get; private set; }
    [JsonInclude]
    public ImmutableList<TipoVeicolo> TipiVeicolo { get; private set; } = ImmutableList<TipoVeicolo>.Empty;

    /// <summary>
    /// Produces 0 km, no vehicle types and an empty description, which is not one of the seven
    /// intervals, so From(0) does not return it.
    /// </summary>
    [Obsolete]
    public IntervalloTagliando() : this(Kilometri.From(0), Enumerable.Empty<TipoVeicolo>(), string.Empty) { }
    private IntervalloTagliando(Kilometri kilometri, IEnumerable<TipoVeicolo> tipiVeicolo, string descrizione)
    {
        Kilometri = kilometri;
        // Copies the sequence into an immutable list, so later changes to the caller's list do not
        // reach this instance.
        TipiVeicolo = ImmutableList.Create(tipiVeicolo.ToArray());
        Descrizione = descrizione;
    }

    public static Maybe<IntervalloTagliando> FromNullable(int? value)
    {
        // A null value becomes 0, which From rejects, so the catch turns it into Nothing.
        // FromNullable(5000) gives the 5000 km interval, while FromNullable(null) or
        // FromNullable(7500) give Nothing. The catch swallows every exception, not only
        // NotSupportedException.
        try { return From(value ?? 0).ToMaybe(); }
        catch { return new Nothing<IntervalloTagliando>(); }
    }
    public static IntervalloTagliando From(int value)
    {
        // Each comparison reads a property that builds a fresh instance, so the returned object is
        // new, never a shared one.
        if (value == Kilometri_2500.Kilometri.Value) { return Kilometri_2500; }
        if (value == Kilometri_5000.Kilometri.Value) { return Kilometri_5000; }
        if (value == Kilometri_10000.Kilometri.Value) { return Kilometri_10000; }
        if (value == Kilometri_15000.Kilometri.Value) { return Kilometri_15000; }
        if (value == Kilometri_20000.Kilometri.Value) { return Kilometri_20000; }
        if (value == Kilometri_25000.Kilometri.Value) { return Kilometri_25000; }
        if (value == Kilometri_30000.Kilometri.Value) { return Kilometri_30000; }
        throw new NotSupportedException();
    }

    /// <summary>
    /// This property is expression-bodied, so two reads return two distinct objects with equal
    /// Kilometri.
    /// </summary>
    public static IntervalloTagliando Kilometri_2500 => new IntervalloTagliando(
        kilometri: Kilometri.From(2500),
        tipiVeicolo: new List<TipoVeicolo>
        {
            TipoVeicolo.Moto
        },
        descrizione: "Ogni 2500 Km");

    public static IntervalloTagliando Kilometri_5000 => new IntervalloTagliando(
        kilometri: Kilometri.From(5000),
        tipiVeicolo: new List<TipoVeicolo>
        {
            TipoVeicolo.Moto
        },
        descrizione: "Ogni 5000 Km");

    public static IntervalloTagliando Kilometri_10000 => new IntervalloTagliando(
        kilometri: Kilometri.From(10000),
        tipiVeicolo: new List<TipoVeicolo>()
        {
            TipoVeicolo.Moto
        },
        descrizione: "Ogni 10000 Km");

    /// <summary>
    /// 15000 km is the only interval that lists all three vehicle types; the lower intervals are
    /// Moto only, and the higher ones are Auto and TrasportoLeggero.
    /// </summary>
    public static IntervalloTagliando Kilometri_15000 => new IntervalloTagliando(
        kilometri: Kilometri.From(15000),
        tipiVeicolo: new List<TipoVeicolo>()
        {
            TipoVeicolo.Auto,
            TipoVeicolo.TrasportoLeggero,
            TipoVeicolo.Moto
        },
        descrizione: "Ogni 15000 Km");

    public static IntervalloTagliando Kilometri_20000 => new IntervalloTagliando(
        kilometri: Kilometri.From(20000),
        tipiVeicolo: new List<TipoVeicolo>()
        {
            TipoVeicolo.Auto,
            TipoVeicolo.TrasportoLeggero,
        },
        descrizione: "Ogni 20000 Km");

    public static IntervalloTagliando Kilometri_25000 => new IntervalloTagliando(
        kilometri: Kilometri.From(25000),
        tipiVeicolo: new List<TipoVeicolo>()
        {
            TipoVeicolo.Auto,
            TipoVeicolo.TrasportoLeggero,
        },
        descrizione: "Ogni 25000 Km");

    public static IntervalloTagliando Kilometri_30000 => new IntervalloTagliando(
        kilometri: Kilometri.From(30000),
        tipiVeicolo: new List<TipoVeicolo>()
        {
            TipoVeicolo.Auto,
            TipoVeicolo.TrasportoLeggero,
        },
        descrizione: "Ogni 30000 Km");

    public static IEnumerable<IntervalloTagliando> GetAll() => new List<IntervalloTagliando>()
    {
        Kilometri_2500,
        Kilometri_5000,
        Kilometri_10000,
        Kilometri_15000,
        Kilometri_20000,
        Kilometri_25000,
        Kilometri_30000
    };

    /// <summary>
    /// ResourceManager.GetString returns null when no entry matches Descrizione, so ToString can
    /// return null.
    /// </summary>
    public override string ToString() => Resources.IntervalloTagliando.ResourceManager.GetString(Descrizione);
    protected override Func<PropertyInfo, bool> FilterComparisonProperties() => (PropertyInfo pi) => pi.Name == nameof(Kilometri);
}
