/*
 * Holds the contact person of a business customer, with the surname as a plain string and every
 * other detail as a Maybe. The From factory is the entry point for nullable input. It converts
 * each optional string with ToMaybe, passes the email through as is, and wraps the finished object
 * in a Maybe.
 */
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

/// <summary>
///     Descrive il referente di un cliente di tipo B2B (aziendale).
///     <remarks>Campi obbligatori: Cognome</remarks>
/// </summary>
public class ReferenteClienteB2B : ValueObject<ReferenteClienteB2B>
{
    [JsonInclude]
    public Maybe<string> Ruolo { get; private set; }

    [JsonInclude]
    public Maybe<string> Nome { get; private set; }

    [JsonInclude]
    public string Cognome { get; private set; }

    /// <summary>
    /// These Nothing initializers are replaced by the constructor arguments, because the only
    /// constructor assigns every property.
    /// </summary>
    [JsonInclude] public Maybe<Email> Email { get; private set; } = new Nothing<Email>();

    [JsonInclude] public Maybe<string> Telefono { get; private set; } = new Nothing<string>();

    [JsonInclude] public Maybe<string> Cellulare { get; private set; } = new Nothing<string>();

    [Obsolete]
    public ReferenteClienteB2B(Maybe<string> nome, string cognome, Maybe<string> ruolo, Maybe<Email> email, Maybe<string> telefono, Maybe<string> cellulare)
    {
        Nome = nome;
        Cognome = cognome;
        Ruolo = ruolo;
        Email = email;
        Telefono = telefono;
        Cellulare = cellulare;
    }

    /// <summary>
    /// Nome, ruolo, telefono and cellulare go through ToMaybe, while email already arrives as a
    /// Maybe. Cognome is stored exactly as passed.
    /// </summary>
    public static Maybe<ReferenteClienteB2B> From(string? nome, string cognome, string? ruolo, Maybe<Email> email,
        string? telefono, string? cellulare)
    {
        return new ReferenteClienteB2B(nome.ToMaybe(), cognome, ruolo.ToMaybe(), email, telefono.ToMaybe(),
            cellulare.ToMaybe()).ToMaybe();
    }
}
