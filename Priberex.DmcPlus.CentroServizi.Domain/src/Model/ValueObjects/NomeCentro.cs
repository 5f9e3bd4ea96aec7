using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

/// <summary>
/// Rappresenta il nome del centro servizi
/// </summary>
public class NomeCentro : ValueObject<NomeCentro>
{
    /// <summary>
    /// Costruttore richiesto interamente per la deserializzazione
    /// </summary>
    [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
    public NomeCentro() : this(string.Empty)
    { }

    /// <summary>
    ///  Valore del nome centro
    /// </summary>
    [JsonInclude]
    public string Valore { get; private set; } = string.Empty;

    /// <summary>
    /// Rappresenta il nome del centro servizi
    /// </summary>
    /// <param name="valore">valore del nome centro</param>
    private NomeCentro(string valore)
    {
        // Any string is accepted, including an empty one; no format is checked.
        Valore = valore;
    }

    /// <summary>
    ///  Effettua il cast del string a nome centro
    /// </summary>
    /// <param name="valore"></param>
    /// <returns></returns>
    public static NomeCentro Parse(string valore)
    {
        // Parse only wraps the value and never rejects input.
        return new NomeCentro(valore);
    }
}
