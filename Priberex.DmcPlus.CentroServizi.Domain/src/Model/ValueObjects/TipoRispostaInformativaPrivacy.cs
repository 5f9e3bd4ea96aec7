/*
 * Records a privacy-notice answer as one of three coded value objects: NonComunicata, Accettata or
 * NonAccettata. ParseCodice defaults any unrecognised non-null code to NonComunicata rather than
 * throwing. ToString localises the description, and only Codice is compared.
 */
using Priberex.DddInfrastructure.Core;
using System;
using System.Reflection;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class TipoRispostaInformativaPrivacy : ValueObject<TipoRispostaInformativaPrivacy>
{
    public static TipoRispostaInformativaPrivacy NonComunicata => new ("NC", "Non comunicata");
    public static TipoRispostaInformativaPrivacy Accettata => new ("AC", "Accettata");
    public static TipoRispostaInformativaPrivacy NonAccettata => new ("NA", "Non accettata");

    [JsonInclude]
    public string Codice { get; private set; }

    [JsonInclude]
    public string Descrizione { get; private set; }

    [Obsolete]
    public TipoRispostaInformativaPrivacy() : this(string.Empty, string.Empty)
    {
    }

    private TipoRispostaInformativaPrivacy(string codice, string descrizione)
    {
        Codice = codice;
        Descrizione = descrizione;
    }

    public override string ToString()
    {
        // Null when the resource set has no entry named after Descrizione.
        return Resources.TipoRispostaInformativaPrivacy.ResourceManager.GetString(Descrizione);
    }

    public static TipoRispostaInformativaPrivacy ParseCodice(string codice)
    {
        if (codice.Equals(Accettata.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Accettata;
        }
        if (codice.Equals(NonAccettata.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return NonAccettata;
        }
        // Also reached for "NC" itself, for empty input and for any unknown code, so "xx" yields
        // NonComunicata.
        return NonComunicata;
    }

    protected override Func<PropertyInfo, bool> FilterComparisonProperties()
    {
        // Descrizione is excluded from comparison.
        return pi => pi.Name == nameof(Codice);
    }
}
