/*
 * Records the lamp checks for one PosizioneLampada as an immutable list of EsitoControlloLampada
 * outcomes. Static lists group the lamp codes by area: front, direction, rear and centre.
 * CodiceAltro appears in all four lists, and CodiceIndicatoreDiDirezione appears in both the front
 * and rear lists. Each list property builds a new List on every access, so no caller can change a
 * shared instance.
 */
using Priberex.DddInfrastructure.Core;
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class ControlloLampada : ValueObject<ControlloLampada>
{
    public const string CodiceAbbagliante = "Abbagliante";
    public const string CodiceAnabbagliante = "Anabbagliante";
    public const string CodiceIndicatoreDiDirezione = "IndicatoreDiDirezione";
    public const string CodiceFendinebbia = "Fendinebbia";
    public const string CodiceCurva = "Curva";
    public const string CodiceLucePosizione = "LucePosizione";
    public const string CodiceAltro = "Altro";
    public const string CodiceDirezioneLaterale = "DirezioneLaterale";
    public const string CodicePosizione = "Posizione";
    public const string CodiceFreno = "Freno";
    public const string CodiceRetromarcia = "Retromarcia";
    public const string CodiceFrenoCentrale = "FrenoCentrale";
    public const string CodiceTarga = "Targa";

    /// <summary>
    /// CodiciAnteriori.Count is 7, while CodiciPosteriori.Count is 5 and the other two lists hold 2
    /// and 3.
    /// </summary>
    public static IReadOnlyList<string> CodiciAnteriori => new List<string>
    {
        CodiceAbbagliante,
        CodiceAnabbagliante,
        CodiceIndicatoreDiDirezione,
        CodiceFendinebbia,
        CodiceCurva,
        CodiceLucePosizione,
        CodiceAltro
    };

    public static IReadOnlyList<string> CodiciDirezioni => new List<string>
    {
        CodiceDirezioneLaterale,
        CodiceAltro
    };

    public static IReadOnlyList<string> CodiciPosteriori => new List<string>
    {
        CodicePosizione,
        CodiceFreno,
        CodiceRetromarcia,
        CodiceIndicatoreDiDirezione, 
        CodiceAltro
    };

    public static IReadOnlyList<string> CodiciCentrali => new List<string>
    {
        CodiceFrenoCentrale,
        CodiceTarga,
        CodiceAltro
    };

    /// <summary>
    /// Returns a new empty sequence on every call, whatever the instance holds.
    /// </summary>
    public IEnumerable<string> ControlliAnoteriori()
    {
        return new List<string> { };
    }

    [JsonInclude]
    public PosizioneLampada Posizione { get; private set; }

    [JsonInclude]
    public ImmutableList<EsitoControlloLampada> Controlli { get; private set; } = ImmutableList<EsitoControlloLampada>.Empty;



    [Obsolete]
    public ControlloLampada()
    {
    }

    public ControlloLampada(PosizioneLampada posizione, IEnumerable<EsitoControlloLampada> controlli)
    {
        this.Posizione = posizione;
        // ToArray reads the input once, so a lazy sequence is enumerated only here and later
        // changes to its source do not reach Controlli.
        this.Controlli = ImmutableList.Create(controlli.ToArray());
    }
}
