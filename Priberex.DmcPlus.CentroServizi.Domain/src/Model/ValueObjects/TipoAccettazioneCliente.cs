/*
 * Represents whether a customer acceptance is accepted ("AC") or pending ("IA"). It offers a
 * strict parser and a lenient one that turns any failure into Nothing, and a label that falls back
 * to Descrizione when no resource is found.
 */
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public sealed class TipoAccettazioneCliente : ValueObject<TipoAccettazioneCliente>
{
    public static TipoAccettazioneCliente Accettato => new("AC", "Accettato");
    public static TipoAccettazioneCliente InAttesa => new("IA", "In attesa");
    [JsonInclude] public string Codice { get; private set; }
    [JsonInclude] public string Descrizione { get; private set; }

    [Obsolete]
    public TipoAccettazioneCliente() : this(string.Empty, string.Empty)
    {
    }

    private TipoAccettazioneCliente(string codice, string descrizione)
    {
        Codice = codice;
        Descrizione = descrizione;
    }

    public override string ToString()
    {
        // If Resources.TipoAccettazioneCliente has no key matching Descrizione, the raw
        // Descrizione is returned instead of null.
        return Resources.TipoAccettazioneCliente.ResourceManager.GetString(Descrizione) ?? Descrizione;
    }

    /// <summary>
    /// For example, "ia" returns InAttesa. Any other code throws NotSupportedException.
    /// </summary>
    public static TipoAccettazioneCliente ParseFromCodice(string codice)
    {
        if (codice.Equals(Accettato.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Accettato;
        }

        if (codice.Equals(InAttesa.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return InAttesa;
        }

        throw new NotSupportedException();
    }

    /// <summary>
    /// Null is mapped to an empty string, which makes ParseFromCodice throw. The catch-all then
    /// returns Nothing, so null, empty and unknown codes all produce Nothing.
    /// </summary>
    public static Maybe<TipoAccettazioneCliente> ParseFromNullable(string? codice)
    {
        try
        {
            return ParseFromCodice(codice ?? string.Empty).ToMaybe();
        }
        catch
        {
            return new Nothing<TipoAccettazioneCliente>();
        }
    }

    /// <summary>
    /// Selects only Codice for the base class's comparison.
    /// </summary>
    protected override Func<System.Reflection.PropertyInfo, bool> FilterComparisonProperties()
    {
        return pi => pi.Name == nameof(Codice);
    }
}
