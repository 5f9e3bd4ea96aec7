/*
 * Address value made of seven parts, all supplied together through the single public constructor
 * and read-only from outside.
 */
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class Recapito : ValueObject<Recapito>
{
    [JsonInclude] public string Indirizzo { get; private set; } = string.Empty;
    [JsonInclude] public string NumeroCivico { get; private set; } = string.Empty;
    [JsonInclude] public Cap Cap { get; private set; } = Cap.Empty;
    [JsonInclude] public string Localita { get; private set; }
    [JsonInclude] public string Comune { get; private set; } = string.Empty;
    [JsonInclude] public string Provincia { get; private set; } = string.Empty;
    [JsonInclude] public string Nazione { get; private set; } = string.Empty;

    /// <summary>
    /// Stores every argument unchanged and validates none of them. The property initializers run
    /// first and are then overwritten here, since this is the only constructor.
    /// </summary>
    public Recapito(string indirizzo, string numeroCivico, Cap cap, string localita, string comune, string provincia,
        string nazione)
    {
        Indirizzo = indirizzo;
        NumeroCivico = numeroCivico;
        Cap = cap;
        Localita = localita;
        Comune = comune;
        Provincia = provincia;
        Nazione = nazione;
    }
}
