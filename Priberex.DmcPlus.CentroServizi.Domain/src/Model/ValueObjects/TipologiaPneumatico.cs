/*
 * Three coded categories as value objects. ParseCodice maps U and S case-insensitively and turns
 * every other non-null code into NonSpecificato, and comparison uses Codice only.
 */
using Priberex.DddInfrastructure.Core;
using System;
using System.Reflection;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

/// <summary>
/// Tyre category. The base type argument is this class.
/// </summary>
public class TipologiaPneumatico : ValueObject<TipologiaPneumatico>
{
    public static TipologiaPneumatico NonSpecificato => new ("X", "Non specificato");
    public static TipologiaPneumatico InUso => new ("U", "In uso");
    public static TipologiaPneumatico SecondoTreno => new ("S", "Secondo treno");

    [JsonInclude] public string Codice { get; private set; } = string.Empty;
    [JsonInclude] public string Descrizione { get; private set; } = string.Empty;

    /// <summary>
    /// Relies on the property initialisers, which leave Codice and Descrizione as empty strings for
    /// a deserialiser to overwrite.
    /// </summary>
    [Obsolete]
    public TipologiaPneumatico()
    {
    }

    private TipologiaPneumatico(string codice, string descrizione)
    {
        Codice = codice;
        Descrizione = descrizione;
    }

    public static TipologiaPneumatico ParseCodice(string codice)
    {
        if (codice.Equals(InUso.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return InUso;
        }
        if (codice.Equals(SecondoTreno.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return SecondoTreno;
        }
        // Fallback for X, empty or unknown codes, so "X" and "Q" both return NonSpecificato; a
        // null code throws NullReferenceException at Equals.
        return NonSpecificato;
    }

    protected override Func<PropertyInfo, bool> FilterComparisonProperties()
    {
        return pi => pi.Name == nameof(Codice);
    }
}
