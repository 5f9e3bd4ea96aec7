/*
 * Describes a tyre size as five optional parts (width, ratio, rim diameter, load index and speed
 * index), each held as a Maybe that defaults to Nothing. Vuota builds an all-empty value.
 * MisuraImpostata reports whether any part is set. ToString formats the usual size string, with
 * dashes for missing parts.
 */
using Priberex.DddInfrastructure.Core;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class MisuraPneumatico : ValueObject<MisuraPneumatico>
{
    [JsonInclude]
    public Maybe<QuantitaIntera> Larghezza { get; private set; } = new Nothing<QuantitaIntera>();
    [JsonInclude]
    public Maybe<QuantitaIntera> Rapporto { get; private set; } = new Nothing<QuantitaIntera>();
    [JsonInclude]
    public Maybe<QuantitaIntera> Diametro { get; private set; } = new Nothing<QuantitaIntera>();
    [JsonInclude]
    public Maybe<QuantitaIntera> IndiceCarico { get; private set; } = new Nothing<QuantitaIntera>();
    [JsonInclude]
    public Maybe<IndiceVelocita> IndiceVelocita { get; private set; } = new Nothing<IndiceVelocita>();

    public static MisuraPneumatico Vuota => new MisuraPneumatico(
                                    new Nothing<QuantitaIntera>(),
                                    new Nothing<QuantitaIntera>(),
                                    new Nothing<QuantitaIntera>(),
                                    new Nothing<QuantitaIntera>(),
                                    new Nothing<IndiceVelocita>());

    public MisuraPneumatico(Maybe<QuantitaIntera> larghezza,
                            Maybe<QuantitaIntera> rapporto,
                            Maybe<QuantitaIntera> diametro,
                            Maybe<QuantitaIntera> indiceCarico,
                            Maybe<IndiceVelocita> indiceVelocita)
    {
        Larghezza = larghezza;
        Rapporto = rapporto;
        Diametro = diametro;
        IndiceCarico = indiceCarico;
        IndiceVelocita = indiceVelocita;
    }

    /// <summary>
    /// Returns true as soon as any one part is Just, so a size with only the diameter set counts as
    /// set. Returns false only for an all-Nothing value such as Vuota.
    /// </summary>
    public bool MisuraImpostata()
    {
        return Larghezza is Just<QuantitaIntera>
            || Rapporto is Just<QuantitaIntera>
            || Diametro is Just<QuantitaIntera>
            || IndiceCarico is Just<QuantitaIntera>
            || IndiceVelocita is Just<IndiceVelocita>;
    }

    /// <summary>
    /// With width 205, ratio 55, diameter 16, load 91 and speed V, this gives "205/55 R16 91V".
    /// With every part missing, it gives "---/-- R-- ---", because the load and speed placeholders
    /// sit side by side.
    /// </summary>
    public override string ToString() => $"{Larghezza.Match(l => l.Value.ToString(), "---")}/{Rapporto.Match(r => r.Value.ToString(), "--")} R{Diametro.Match(d => d.Value.ToString(), "--")} {IndiceCarico.Match(i => i.Value.ToString(), "--")}{IndiceVelocita.Match(i => i.Valore, "-")}";
}
