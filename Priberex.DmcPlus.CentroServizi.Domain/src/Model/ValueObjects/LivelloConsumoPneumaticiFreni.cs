/*
 * Rates tyre and brake wear on three levels: 1 Basso, 2 Medio and 3 Alto. Static properties build
 * a new instance on each read. ParseCodice maps a stored level number back to one of them, and
 * comparison is limited to Livello. Descrizione also serves as the resource key for ToString,
 * which returns null when no entry matches.
 */
using Priberex.DddInfrastructure.Core;
using System.Reflection;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class LivelloConsumoPneumaticiFreni : ValueObject<LivelloConsumoPneumaticiFreni>
{
    [JsonInclude]
    public int Livello { get; private set; }
    [JsonInclude]
    public string Descrizione { get; private set; }

    [Obsolete]
    public LivelloConsumoPneumaticiFreni() : this(
        0,
        string.Empty)
    { }
    private LivelloConsumoPneumaticiFreni(
        int livello,
        string descrizione)
    {
        Livello = livello;
        Descrizione = descrizione;
    }

    public override string ToString()
        => Resources.LivelloConsumoPneumaticiFreni.ResourceManager.GetString(Descrizione);

    public static LivelloConsumoPneumaticiFreni ParseCodice(int livello)
    {
        if (livello == Basso.Livello) { return Basso; }
        if (livello == Medio.Livello) { return Medio; }
        if (livello == Alto.Livello) { return Alto; }
        // Any level outside 1 to 3 throws, including the 0 that the obsolete constructor sets.
        throw new NotSupportedException();
    }

    public static LivelloConsumoPneumaticiFreni Basso => new(
        livello: 1,
        descrizione: "Basso");

    public static LivelloConsumoPneumaticiFreni Medio => new(
        livello: 2,
        descrizione: "Medio");

    public static LivelloConsumoPneumaticiFreni Alto => new(
        livello: 3,
        descrizione: "Alto");
    protected override Func<PropertyInfo, bool> FilterComparisonProperties() => (PropertyInfo pi) => pi.Name == nameof(Livello);
}
