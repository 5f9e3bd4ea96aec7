/*
 * A unit label for a check value, with three known labels. Parse maps labels case-insensitively to
 * the known units and otherwise wraps the text as given. ParseFromNullable adds an absent-value
 * case, and ToString localizes the known units.
 */
using System;
using System.Text;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Resources;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class UnitaMisuraControlloMasterCheck : ValueObject<UnitaMisuraControlloMasterCheck>
{
    /// <summary>
    /// Each access builds a new instance with the same label.
    /// </summary>
    public static UnitaMisuraControlloMasterCheck GradiCentigradi => new UnitaMisuraControlloMasterCheck("°C");
    public static UnitaMisuraControlloMasterCheck Chilometri => new UnitaMisuraControlloMasterCheck("Km");
    public static UnitaMisuraControlloMasterCheck Giorni => new UnitaMisuraControlloMasterCheck("n. giorni");

    [JsonInclude]
    public string Etichetta { get; private set; }

    [Obsolete]
    public UnitaMisuraControlloMasterCheck(string etichetta)
    {
        Etichetta = etichetta;
    }

    public override string ToString()
    {
        // Resource keys are the property names, plus "NumeroGiorni" for days. If a resource is
        // missing, the raw label is shown. A label that is not one of the three yields an empty
        // string.
        if (Etichetta == GradiCentigradi.Etichetta)
            return Resources.UnitaMisuraControlloMasterCheck.ResourceManager.GetString(nameof(GradiCentigradi)) ?? Etichetta;

        if (Etichetta == Chilometri.Etichetta)
            return Resources.UnitaMisuraControlloMasterCheck.ResourceManager.GetString(nameof(Chilometri)) ?? Etichetta;

        if (Etichetta == Giorni.Etichetta)
            return Resources.UnitaMisuraControlloMasterCheck.ResourceManager.GetString("NumeroGiorni") ?? Etichetta;

        return string.Empty;
    }

    public static UnitaMisuraControlloMasterCheck Parse(string etichetta)
    {
        // Both sides are lowered, so "KM" or "km" gives Chilometri. A null label throws on
        // ToLowerInvariant.
        if (GradiCentigradi.Etichetta.ToLowerInvariant() == etichetta.ToLowerInvariant()) return GradiCentigradi;
        if (Chilometri.Etichetta.ToLowerInvariant() == etichetta.ToLowerInvariant()) return Chilometri;
        if (Giorni.Etichetta.ToLowerInvariant() == etichetta.ToLowerInvariant()) return Giorni;

        // An unknown label is kept with its original casing.
        return new UnitaMisuraControlloMasterCheck(etichetta);
    }

    public static Maybe<UnitaMisuraControlloMasterCheck> ParseFromNullable(string etichetta)
    {
        // Null, empty and whitespace-only labels become Nothing, so Parse never receives them.
        if (string.IsNullOrWhiteSpace(etichetta))
            return new Nothing<UnitaMisuraControlloMasterCheck>();

        return Parse(etichetta).ToMaybe();
    }
}
