/*
 * A closed set of answers to a detected problem, each with a short code and a description.
 * ParseCodice maps a code to one of the named answers and falls back to NonComunicato. ToString
 * localizes the answer through the resource manager, and equality is driven by Codice.
 */
using System;
using System.Text;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Resources;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class TipoRispostaProblemaRilevato : ValueObject<TipoRispostaProblemaRilevato>
{
    /// <summary>
    /// Every access builds a fresh instance, so comparisons must go through value equality, not
    /// references.
    /// </summary>
    public static TipoRispostaProblemaRilevato NonComunicato => new TipoRispostaProblemaRilevato("NC", "Non comunicato");
    public static TipoRispostaProblemaRilevato LavoroRifiutato => new TipoRispostaProblemaRilevato("LR", "Lavoro rifiutato");
    public static TipoRispostaProblemaRilevato LavoroPosticipato => new TipoRispostaProblemaRilevato("LP", "Lavoro posticipato");
    public static TipoRispostaProblemaRilevato LavoroAccettato => new TipoRispostaProblemaRilevato("LA", "Lavoro accettato");
    public static TipoRispostaProblemaRilevato LavoroProgrammato => new TipoRispostaProblemaRilevato("PR", "Lavoro programmato");

    [JsonInclude]
    public string Codice { get; private set; }

    [JsonInclude]
    public string Descrizione { get; private set; }

    /// <summary>
    /// Leaves both strings empty, so such an instance matches none of the named answers.
    /// </summary>
    [Obsolete]
    public TipoRispostaProblemaRilevato()
        : this(string.Empty, string.Empty)
    {
    }

    private TipoRispostaProblemaRilevato(string codice, string descrizione)
    {
        Codice = codice;

        Descrizione = descrizione;
    }

    public override string ToString()
    {
        // The description text is the resource key. ResourceManager returns null when that key is
        // missing.
        return Resources.TipoRispostaProblemaRilevato.ResourceManager.GetString(Descrizione);
    }

    public static TipoRispostaProblemaRilevato ParseCodice(string codice)
    {
        // Comparison ignores case, so "lr" gives LavoroRifiutato. "NC" and every unknown code
        // reach the NonComunicato fallback, while a null code throws because Equals is called on
        // it.
        if (codice.Equals(LavoroRifiutato.Codice, StringComparison.InvariantCultureIgnoreCase)) return LavoroRifiutato;
        if (codice.Equals(LavoroPosticipato.Codice, StringComparison.InvariantCultureIgnoreCase)) return LavoroPosticipato;
        if (codice.Equals(LavoroAccettato.Codice, StringComparison.InvariantCultureIgnoreCase)) return LavoroAccettato;
        if (codice.Equals(LavoroProgrammato.Codice, StringComparison.InvariantCultureIgnoreCase)) return LavoroProgrammato;

        return NonComunicato;
    }

    protected override Func<System.Reflection.PropertyInfo, bool> FilterComparisonProperties()
    {
        // Codice is the only property passing this filter, so Descrizione does not affect
        // equality.
        return pi => pi.Name == nameof(Codice);
    }
}
