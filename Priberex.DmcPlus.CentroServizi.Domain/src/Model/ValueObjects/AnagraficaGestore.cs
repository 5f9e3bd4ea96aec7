/*
 * Holds the details of a vehicle's manager. The company name, first name and surname are plain
 * strings that start empty, while e-mail, phone and mobile are optional Maybe values; there is no
 * address.
 */
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

/// <summary>
/// Dati del gestore (es. la società di noleggio) di un veicolo.
/// </summary>
public class AnagraficaGestore : ValueObject<AnagraficaGestore>
{
    [JsonInclude] public string RagioneSociale { get; private set; } = string.Empty;

    [JsonInclude] public string Nome { get; private set; } = string.Empty;

    [JsonInclude] public string Cognome { get; private set; } = string.Empty;

    [JsonInclude] public Maybe<Email> Email { get; private set; } = new Nothing<Email>();

    [JsonInclude] public Maybe<string> Telefono { get; private set; } = new Nothing<string>();

    [JsonInclude] public Maybe<string> Cellulare { get; private set; } = new Nothing<string>();

    [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
    public AnagraficaGestore()
    {
    }

    /// <summary>
    /// Copies each argument as given with no check, so empty names are kept as empty strings.
    /// </summary>
    public AnagraficaGestore(string ragioneSociale, string nome, string cognome, Maybe<Email> email, Maybe<string> telefono, Maybe<string> cellulare)
    {
        RagioneSociale = ragioneSociale;
        Nome = nome;
        Cognome = cognome;
        Email = email;
        Telefono = telefono;
        Cellulare = cellulare;
    }
}
