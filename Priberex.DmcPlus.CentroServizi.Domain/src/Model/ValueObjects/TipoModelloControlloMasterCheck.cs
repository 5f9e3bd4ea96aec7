/*
 * Enumerates the kinds of check model as value objects with a code and a description. Pneumatici,
 * Freni and Lampade also carry in Type the full name of a check class, while Custom and Etichetta
 * keep Nothing. ParseCodice maps a code back case-insensitively, ToString localises with a
 * fallback to Descrizione, and only Codice is used for comparison.
 */
using Priberex.DddInfrastructure.Core;
using System;
using System.Reflection;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class TipoModelloControlloMasterCheck : ValueObject<TipoModelloControlloMasterCheck>
{
    public static TipoModelloControlloMasterCheck Custom => new ("C", "Custom");
    /// <summary>
    /// typeof(...).FullName gives the namespace-qualified name, so renaming or moving
    /// ControlloPneumatici changes the stored Type text.
    /// </summary>
    public static TipoModelloControlloMasterCheck Pneumatici => new ("P", "Pneumatici", typeof(ControlloPneumatici).FullName);
    public static TipoModelloControlloMasterCheck Freni => new ("F", "Freni", typeof(ControlloFreni).FullName);
    public static TipoModelloControlloMasterCheck Lampade => new ("L", "Lampade", typeof(ControlloLampade).FullName);
    public static TipoModelloControlloMasterCheck Etichetta => new("E", "Etichetta");

    [JsonInclude]
    public string Codice { get; private set; }

    [JsonInclude]
    public string Descrizione { get; private set; }

    [Obsolete]
    public TipoModelloControlloMasterCheck() : this(string.Empty, string.Empty)
    {
    }

    /// <summary>
    /// Initialised to Nothing, so the parameterless and two-argument constructors leave it empty.
    /// </summary>
    [JsonInclude]
    public Maybe<string> Type { get; private set; } = new Nothing<string>();

    private TipoModelloControlloMasterCheck(string codice, string descrizione)
    {
        Codice = codice;
        Descrizione = descrizione;
    }

    private TipoModelloControlloMasterCheck(string codice, string descrizione, string type)
        : this(codice, descrizione)
    {
        Type = type.ToMaybe();
    }

    public override string ToString()
    {
        // Unlike most of the sibling types, a missing resource entry falls back to the raw
        // description instead of returning null.
        return Resources.TipoModelloControlloMasterCheck.ResourceManager.GetString(Descrizione) ?? Descrizione;
    }

    public static TipoModelloControlloMasterCheck ParseCodice(string codice)
    {
        if (codice.Equals(Custom.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Custom;
        }

        if (codice.Equals(Pneumatici.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Pneumatici;
        }

        if (codice.Equals(Freni.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Freni;
        }

        if (codice.Equals(Lampade.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Lampade;
        }

        if (codice.Equals(Etichetta.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Etichetta;
        }

        // Thrown for any code outside C, P, F, L and E.
        throw new NotSupportedException();
    }

    protected override Func<PropertyInfo, bool> FilterComparisonProperties()
    {
        // Type and Descrizione are excluded from comparison.
        return pi => pi.Name == nameof(Codice);
    }
}
