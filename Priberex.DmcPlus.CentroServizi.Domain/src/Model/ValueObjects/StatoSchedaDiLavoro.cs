/*
 * Represents the state of a work sheet as one of six single-letter codes. The codes "I", "F", "S",
 * "A", "C" and "T" map to Inserita, DaFare, InSvolgimento, LavoriAddizionali, InConsegna and
 * Terminata. Parsing is case-insensitive and strict, and display text comes from
 * Resources.StatoSchedaDiLavoro keyed by Descrizione. The code letters do not follow the initials
 * of the state names: "F" is DaFare and "S" is InSvolgimento.
 */
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class StatoSchedaDiLavoro : ValueObject<StatoSchedaDiLavoro>
{
    public static StatoSchedaDiLavoro Inserita => new("I", "Inserita");
    public static StatoSchedaDiLavoro DaFare => new("F", "Da fare");
    public static StatoSchedaDiLavoro InSvolgimento => new("S", "In svolgimento");
    public static StatoSchedaDiLavoro LavoriAddizionali => new("A", "Lavori addizionali");
    public static StatoSchedaDiLavoro InConsegna => new("C", "In consegna");
    public static StatoSchedaDiLavoro Terminata => new("T", "Terminata");
    [JsonInclude] public string Codice { get; private set; } = string.Empty;
    [JsonInclude] public string Descrizione { get; private set; } = string.Empty;

    [Obsolete]
    public StatoSchedaDiLavoro()
    {
    }

    private StatoSchedaDiLavoro(string codice, string descrizione)
    {
        Codice = codice;
        Descrizione = descrizione;
    }

    /// <summary>
    /// Returns whatever the resource lookup yields for Descrizione, which is null if the key is
    /// missing.
    /// </summary>
    public override string ToString()
    {
        return Resources.StatoSchedaDiLavoro.ResourceManager.GetString(Descrizione)!;
    }

    /// <summary>
    /// For example, "s" returns InSvolgimento and "c" returns InConsegna. Any letter outside the
    /// six codes, or an empty string, throws NotSupportedException, and null throws
    /// NullReferenceException.
    /// </summary>
    public static StatoSchedaDiLavoro ParseCodice(string codice)
    {
        if (codice.Equals(Inserita.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Inserita;
        }

        if (codice.Equals(DaFare.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return DaFare;
        }

        if (codice.Equals(InSvolgimento.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return InSvolgimento;
        }

        if (codice.Equals(LavoriAddizionali.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return LavoriAddizionali;
        }

        if (codice.Equals(InConsegna.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return InConsegna;
        }

        if (codice.Equals(Terminata.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Terminata;
        }

        throw new NotSupportedException();
    }

    /// <summary>
    /// Only Codice is selected, so Descrizione is ignored by the base class's property comparison.
    /// </summary>
    protected override Func<System.Reflection.PropertyInfo, bool> FilterComparisonProperties()
    {
        return pi => pi.Name == nameof(Codice);
    }
}
