using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

/// <summary>
/// Dati di una persona legata a un veicolo (il driver).
/// </summary>
public class AnagraficaPersona : ValueObject<AnagraficaPersona>
{
    [JsonInclude] public string Nome { get; private set; } = string.Empty;

    [JsonInclude] public string Cognome { get; private set; } = string.Empty;

    [JsonInclude] public Maybe<Email> Email { get; private set; } = new Nothing<Email>();

    [JsonInclude] public Maybe<string> Telefono { get; private set; } = new Nothing<string>();

    [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
    public AnagraficaPersona()
    {
    }

    public AnagraficaPersona(string nome, string cognome, Maybe<Email> email, Maybe<string> telefono)
    {
        Nome = nome;
        Cognome = cognome;
        Email = email;
        Telefono = telefono;
    }

    /// <summary>
    /// Returns a copy with the new phone number; the other fields are kept.
    /// </summary>
    public AnagraficaPersona ModificaTelefono(Maybe<string> telefono) => new(Nome, Cognome, Email, telefono);

    /// <summary>
    /// Returns a copy with the new e-mail; the other fields are kept.
    /// </summary>
    public AnagraficaPersona ModificaEmail(Maybe<Email> email) => new(Nome, Cognome, email, Telefono);
}
