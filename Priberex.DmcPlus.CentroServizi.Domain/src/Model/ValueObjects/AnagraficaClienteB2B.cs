/*
 * Holds the company customer's details as an immutable value. Only RagioneSociale is a plain
 * string; every other field is a Maybe that starts as Nothing. Private setters marked JsonInclude
 * let System.Text.Json fill the fields after the obsolete parameterless constructor runs, while
 * code builds the value through the full constructor.
 */
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

/// <summary>
///     Descrive l'anagrafica di un cliente di tipo B2B (aziendale).
///     <remarks>Campi obbligatori: RagioneSociale</remarks>
/// </summary>
public class AnagraficaClienteB2B : ValueObject<AnagraficaClienteB2B>
{
    [JsonInclude] public string RagioneSociale { get; private set; } = string.Empty;

    /// <summary>
    /// Kept as plain text, unlike the PartitaIva value object used by Proprieta.
    /// </summary>
    [JsonInclude] public Maybe<string> PartitaIva { get; private set; } = new Nothing<string>();

    [JsonInclude] public Maybe<string> Cellulare { get; private set; } = new Nothing<string>();

    [JsonInclude] public Maybe<string> Telefono { get; private set; } = new Nothing<string>();

    [JsonInclude] public Maybe<Email> Email { get; private set; } = new Nothing<Email>();

    [JsonInclude] public Maybe<string> Indirizzo { get; private set; } = new Nothing<string>();

    [JsonInclude] public Maybe<string> Cap { get; private set; } = new Nothing<string>();

    [JsonInclude] public Maybe<string> Comune { get; private set; } = new Nothing<string>();

    [JsonInclude] public Maybe<string> Provincia { get; private set; } = new Nothing<string>();

    [JsonInclude] public Maybe<string> Nazione { get; private set; } = new Nothing<string>();

    /// <summary>
    /// Optional nested ReferenteClienteB2B, absent unless the constructor gets one.
    /// </summary>
    [JsonInclude] public Maybe<ReferenteClienteB2B> Referente { get; private set; } = new Nothing<ReferenteClienteB2B>();

    [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
    public AnagraficaClienteB2B()
    {
    }

    /// <summary>
    /// Copies each argument as given with no check, so the caller must supply the required
    /// RagioneSociale.
    /// </summary>
    public AnagraficaClienteB2B(string ragioneSociale, Maybe<string> partitaIva, Maybe<string> cellulare, Maybe<string> telefono,
        Maybe<Email> email, Maybe<string> indirizzo, Maybe<string> cap, Maybe<string> comune, Maybe<string> provincia,
        Maybe<string> nazione, Maybe<ReferenteClienteB2B> referente)
    {
        RagioneSociale = ragioneSociale;
        PartitaIva = partitaIva;
        Cellulare = cellulare;
        Telefono = telefono;
        Email = email;
        Indirizzo = indirizzo;
        Cap = cap;
        Comune = comune;
        Provincia = provincia;
        Nazione = nazione;
        Referente = referente;
    }
}
