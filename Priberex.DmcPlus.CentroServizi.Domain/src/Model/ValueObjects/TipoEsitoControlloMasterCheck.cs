/*
 * Models the outcome of a check as four coded value objects: Positivo, Negativo, NonEffettuato and
 * NonImpostato. ParseCodice turns a stored code back into one of them by case-insensitive
 * comparison, and ToString localises the description. Only Codice is passed on for value
 * comparison.
 */
using Priberex.DddInfrastructure.Core;
using System;
using System.Reflection;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

/// <summary>
/// Tipo esito controllo MasterCheck
/// </summary>
public class TipoEsitoControlloMasterCheck : ValueObject<TipoEsitoControlloMasterCheck>
{
    /// <summary>
    /// Positivo
    /// </summary>
    public static TipoEsitoControlloMasterCheck Positivo => new ("P", "Positivo");
    /// <summary>
    /// Negativo
    /// </summary>
    public static TipoEsitoControlloMasterCheck Negativo => new ("N", "Negativo");
    /// <summary>
    /// Non effettuato
    /// </summary>
    public static TipoEsitoControlloMasterCheck NonEffettuato => new ("X", "Non effettuato");
    /// <summary>
    /// Non impostato
    /// </summary>
    public static TipoEsitoControlloMasterCheck NonImpostato => new ("-", "Non impostato");

    /// <summary>
    /// Codice.
    /// </summary>
    [JsonInclude]
    public string Codice { get; private set; }
    /// <summary>
    /// Descrizione
    /// </summary>
    [JsonInclude]
    public string Descrizione { get; private set; }

    /// <summary>
    /// Costruttore per la deserializzazione.
    /// </summary>
    [Obsolete]
    public TipoEsitoControlloMasterCheck() : this(string.Empty, string.Empty)
    {
    }

    /// <summary>
    /// Used by the static properties; each property read runs it again and returns a new object.
    /// </summary>
    private TipoEsitoControlloMasterCheck(string codice, string descrizione)
    {
        Codice = codice;
        Descrizione = descrizione;
    }

    public override string ToString()
    {
        // The resource key is Descrizione, for instance "Non effettuato", and a missing entry
        // gives null.
        return Resources.TipoEsitoControlloMasterCheck.ResourceManager.GetString(Descrizione);
    }

    public static TipoEsitoControlloMasterCheck ParseCodice(string codice)
    {
        // The code is checked against P, N, X and "-" in turn, so "x" returns NonEffettuato.
        if (codice.Equals(Positivo.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Positivo;
        }

        if (codice.Equals(Negativo.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Negativo;
        }

        if (codice.Equals(NonEffettuato.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return NonEffettuato;
        }

        if (codice.Equals(NonImpostato.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return NonImpostato;
        }

        // Unlike TipoEsitoValutazioneGenerica, an unknown code is not mapped to NonImpostato but
        // raises NotSupportedException. A null input fails earlier, at Equals.
        throw new NotSupportedException();
    }

    protected override Func<PropertyInfo, bool> FilterComparisonProperties()
    {
        // Descrizione is excluded from the compared properties.
        return pi => pi.Name == nameof(Codice);
    }
}
