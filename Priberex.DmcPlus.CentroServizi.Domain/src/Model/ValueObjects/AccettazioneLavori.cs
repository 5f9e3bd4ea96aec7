/*
 * Holds when the customer accepted the work and the signature. They are set once, by the
 * constructor or by the JSON serializer through the private setters.
 */
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

/// <summary>
/// Accettazione dei lavori da parte del cliente: quando e con quale firma.
/// </summary>
public class AccettazioneLavori : ValueObject<AccettazioneLavori>
{
    /// <summary>
    /// A LocalDateTime carries no time zone.
    /// </summary>
    [JsonInclude] public LocalDateTime DataAccettazione { get; private set; }

    [JsonInclude] public string Firma { get; private set; } = string.Empty;

    [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
    public AccettazioneLavori()
    {
    }

    public AccettazioneLavori(LocalDateTime dataAccettazione, string firma)
    {
        DataAccettazione = dataAccettazione;
        Firma = firma;
    }
}
