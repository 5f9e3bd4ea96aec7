/*
 * Defines the SMS notification kinds as value objects carrying a code, a description and a flag
 * for the kinds also used in the light version. GetAll returns the three known kinds, and
 * ParseCodice maps a code back case-insensitively. Display texts come from resource entries,
 * including one per code for automatic sending.
 */
using Priberex.DddInfrastructure.Core;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class TipoNotificaSms : ValueObject<TipoNotificaSms>
{
    public static TipoNotificaSms AvvisoAnomalie => new ("AAN", "Avviso anomalie", false);
    public static TipoNotificaSms AvvisoTermineLavori => new ("ATL", "Avviso termine lavori", false);
    public static TipoNotificaSms RingraziamentoVisita => new ("RVI", "Ringraziamento visita", true);

    [JsonInclude]
    public string Codice { get; private set; } = string.Empty;

    [JsonInclude]
    public string Descrizione { get; private set; } = string.Empty;

    /// <summary>
    /// Leaves Codice and Descrizione as empty strings from their initialisers and the flag false.
    /// </summary>
    [Obsolete]
    public TipoNotificaSms()
    {
    }

    public override string ToString() => Resources.TipoNotificaSms.ResourceManager.GetString(Descrizione);

    /// <summary>
    /// Its setter is public, unlike those of Codice and Descrizione, so callers can change it after
    /// creation.
    /// </summary>
    [JsonInclude]
    public bool UtilizzataAncheNellaVersioneLight { get; set; }

    [JsonIgnore]
    public string DescrizioneInvioAutomatico => Resources.TipoNotificaSms.ResourceManager.GetString($"DescrizioneInvioAutomatico_{Codice}");

    private TipoNotificaSms(string codice, string descrizione, bool utilizzataAncheNellaVersioneLight)
    {
        Codice = codice;
        Descrizione = descrizione;
        UtilizzataAncheNellaVersioneLight = utilizzataAncheNellaVersioneLight;
    }

    /// <summary>
    /// Builds a new list of fresh instances on each call; only RingraziamentoVisita has the flag
    /// set.
    /// </summary>
    public static IEnumerable<TipoNotificaSms> GetAll() =>
        new List<TipoNotificaSms>
        {
            AvvisoAnomalie,
            AvvisoTermineLavori,
            RingraziamentoVisita
        };


    public static TipoNotificaSms ParseCodice(string codice)
    {
        if (codice.Equals(AvvisoAnomalie.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return AvvisoAnomalie;
        }
        if (codice.Equals(AvvisoTermineLavori.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return AvvisoTermineLavori;
        }
        if (codice.Equals(RingraziamentoVisita.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return RingraziamentoVisita;
        }

        // Thrown for any code other than AAN, ATL or RVI, compared ignoring case.
        throw new NotSupportedException();
    }

    protected override Func<PropertyInfo, bool> FilterComparisonProperties()
    {
        return pi => pi.Name == nameof(Codice);
    }
}
