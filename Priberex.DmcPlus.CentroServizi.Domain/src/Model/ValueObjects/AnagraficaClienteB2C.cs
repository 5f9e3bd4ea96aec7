/*
 * Holds a private customer's details as an immutable value: Cognome is the only plain string, and
 * the rest are Maybe fields that start as Nothing. Compared with the company form, it has an
 * optional first name instead of a company name and no VAT number or contact person. Changes go
 * through ModificaCellulare and ModificaEmail, which build a new instance rather than touching
 * this one, so any holder of the old value still sees the old data.
 */
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

/// <summary>
///     Descrive l'anagrafica di un cliente di tipo B2C (privato).
///     <remarks>Campi obbligatori: Cognome</remarks>
/// </summary>
public class AnagraficaClienteB2C : ValueObject<AnagraficaClienteB2C>
{
    /// <summary>
    /// Optional, unlike Cognome; the constructor takes it before the surname.
    /// </summary>
    [JsonInclude] public Maybe<string> Nome { get; private set; } = new Nothing<string>();

    [JsonInclude] public string Cognome { get; private set; } = string.Empty;

    [JsonInclude] public Maybe<string> Cellulare { get; private set; } = new Nothing<string>();

    [JsonInclude] public Maybe<string> Telefono { get; private set; } = new Nothing<string>();

    /// <summary>
    /// Typed as the Email value object, while the phone fields are plain strings.
    /// </summary>
    [JsonInclude] public Maybe<Email> Email { get; private set; } = new Nothing<Email>();

    [JsonInclude] public Maybe<string> Indirizzo { get; private set; } = new Nothing<string>();

    [JsonInclude] public Maybe<string> Cap { get; private set; } = new Nothing<string>();

    [JsonInclude] public Maybe<string> Comune { get; private set; } = new Nothing<string>();

    [JsonInclude] public Maybe<string> Provincia { get; private set; } = new Nothing<string>();

    [JsonInclude] public Maybe<string> Nazione { get; private set; } = new Nothing<string>();

    [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
    public AnagraficaClienteB2C()
    {
    }

    /// <summary>
    /// Copies each argument as given with no check; the caller supplies the required Cognome.
    /// </summary>
    public AnagraficaClienteB2C(Maybe<string> nome, string cognome, Maybe<string> cellulare, Maybe<string> telefono, Maybe<Email> email,
        Maybe<string> indirizzo, Maybe<string> cap, Maybe<string> comune, Maybe<string> provincia, Maybe<string> nazione)
    {
        Nome = nome;
        Cognome = cognome;
        Cellulare = cellulare;
        Telefono = telefono;
        Email = email;
        Indirizzo = indirizzo;
        Cap = cap;
        Comune = comune;
        Provincia = provincia;
        Nazione = nazione;
    }

    /// <summary>
    /// Returns a copy with the new mobile number; the other fields are kept.
    /// </summary>
    public AnagraficaClienteB2C ModificaCellulare(Maybe<string> cellulare) =>
        new(Nome, Cognome, cellulare, Telefono, Email, Indirizzo, Cap, Comune, Provincia, Nazione);

    /// <summary>
    /// Returns a copy with the new e-mail; the other fields are kept.
    /// </summary>
    public AnagraficaClienteB2C ModificaEmail(Maybe<Email> email) =>
        new(Nome, Cognome, Cellulare, Telefono, email, Indirizzo, Cap, Comune, Provincia, Nazione);
}
