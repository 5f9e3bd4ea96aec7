/*
 * Lists the six value kinds a check-model field can take, each a value object with a short code
 * and a description. ParseCodice maps a code to its instance by case-insensitive comparison and
 * throws for anything else. ToString localises via the resource entry named after Descrizione, and
 * FilterComparisonProperties narrows the compared properties to Codice.
 */
using Priberex.DddInfrastructure.Core;
using System;
using System.Reflection;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class TipoControlloValoreModelloControlloMasterCheck : ValueObject<TipoControlloValoreModelloControlloMasterCheck>
{
    /// <summary>
    /// Each expression-bodied property builds a new instance on every access, so two reads of the
    /// same property are never the same reference.
    /// </summary>
    public static TipoControlloValoreModelloControlloMasterCheck Testo => new ("T", "Testo");
    public static TipoControlloValoreModelloControlloMasterCheck NumeroIntero => new ("NI", "Numero intero");
    public static TipoControlloValoreModelloControlloMasterCheck NumeroDecimale => new ("ND", "Numero decimale");
    public static TipoControlloValoreModelloControlloMasterCheck SceltaSingola => new ("SS", "Scelta singola");
    public static TipoControlloValoreModelloControlloMasterCheck Data => new ("D", "Data");
    public static TipoControlloValoreModelloControlloMasterCheck AnnoMese => new ("AM", "Anno/mese");

    [JsonInclude]
    public string Codice { get; private set; }

    [JsonInclude]
    public string Descrizione { get; private set; }

    [Obsolete]
    public TipoControlloValoreModelloControlloMasterCheck() : this(string.Empty, string.Empty)
    {
    }

    private TipoControlloValoreModelloControlloMasterCheck(string codice, string descrizione)
    {
        Codice = codice;
        Descrizione = descrizione;
    }

    public override string ToString()
    {
        // The key is the description text, for example "Anno/mese" for AnnoMese; a missing entry
        // yields null.
        return Resources.TipoControlloValoreModelloControlloMasterCheck.ResourceManager.GetString(Descrizione);
    }

    public static TipoControlloValoreModelloControlloMasterCheck ParseCodice(string codice)
    {
        // The codes are distinct, so the order of these tests does not change the result; "nd"
        // returns NumeroDecimale.
        if (codice.Equals(Testo.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Testo;
        }
        if (codice.Equals(NumeroIntero.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return NumeroIntero;
        }
        if (codice.Equals(NumeroDecimale.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return NumeroDecimale;
        }
        if (codice.Equals(SceltaSingola.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return SceltaSingola;
        }
        if (codice.Equals(Data.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Data;
        }
        if (codice.Equals(AnnoMese.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return AnnoMese;
        }
        throw new NotSupportedException();
    }

    protected override Func<PropertyInfo, bool> FilterComparisonProperties()
    {
        // Descrizione is left out of the properties the base class compares.
        return pi => pi.Name == nameof(Codice);
    }
}
