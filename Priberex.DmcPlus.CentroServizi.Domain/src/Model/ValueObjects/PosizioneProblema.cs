/*
 * Represents where on a vehicle a problem is found, as one of fourteen code/description pairs, and
 * converts positions from tire, lamp and custom checks into these values by code string. Tire,
 * lamp and custom mapping all go through ParseCodice, while the brake mapping only separates front
 * from rear. Unknown codes never throw here; they fall back to NonSpecificato. Each static
 * property is expression-bodied, so every access builds a new instance rather than handing out a
 * shared one.
 */
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class PosizioneProblema : ValueObject<PosizioneProblema>
{
    public static PosizioneProblema NonSpecificato => new("X", "Non specificato");
    public static PosizioneProblema Anteriore => new("A", "Anteriore");
    public static PosizioneProblema Posteriore => new("P", "Posteriore");
    public static PosizioneProblema AnterioreSinistro => new("AS", "Anteriore sinistro");
    public static PosizioneProblema AnterioreDestro => new("AD", "Anteriore destro");
    public static PosizioneProblema PosterioreSinistro => new("PS", "Posteriore sinistro");
    public static PosizioneProblema PosterioreDestro => new("PD", "Posteriore destro");
    public static PosizioneProblema LateraleSinistro => new("LS", "Laterale sinistro");
    public static PosizioneProblema LateraleDestro => new("LD", "Laterale destro");
    public static PosizioneProblema Centrale => new("C", "Centrale");
    public static PosizioneProblema PosterioreSinistroEsterno => new("PSE", "Posteriore sinistro esterno");
    public static PosizioneProblema PosterioreSinistroInterno => new("PSI", "Posteriore sinistro interno");
    public static PosizioneProblema PosterioreDestroInterno => new("PDI", "Posteriore destro interno");
    public static PosizioneProblema PosterioreDestroEsterno => new("PDE", "Posteriore destro esterno");
    /// <summary>
    /// Codice is the value ParseCodice matches against and the only property selected by
    /// FilterComparisonProperties; Descrizione is the display label.
    /// </summary>
    [JsonInclude] public string Codice { get; private set; } = string.Empty;
    [JsonInclude] public string Descrizione { get; private set; } = string.Empty;

    /// <summary>
    /// Leaves Codice and Descrizione as the empty strings from their initializers.
    /// </summary>
    [Obsolete]
    public PosizioneProblema()
    {
    }

    private PosizioneProblema(string codice, string descrizione)
    {
        Codice = codice;
        Descrizione = descrizione;
    }

    /// <summary>
    /// Compares codice against each known code with an invariant, case-insensitive match, so "psi"
    /// and "PSI" both return PosterioreSinistroInterno. The codes are distinct, so the order of the
    /// checks does not change the result. Any unmatched input, including an empty string and "X",
    /// reaches the final NonSpecificato. A null argument throws NullReferenceException, because
    /// Equals is called on it.
    /// </summary>
    public static PosizioneProblema ParseCodice(string codice)
    {
        if (codice.Equals(Anteriore.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Anteriore;
        }

        if (codice.Equals(Posteriore.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Posteriore;
        }

        if (codice.Equals(AnterioreSinistro.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return AnterioreSinistro;
        }

        if (codice.Equals(AnterioreDestro.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return AnterioreDestro;
        }

        if (codice.Equals(PosterioreSinistro.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return PosterioreSinistro;
        }

        if (codice.Equals(PosterioreDestro.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return PosterioreDestro;
        }

        if (codice.Equals(LateraleSinistro.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return LateraleSinistro;
        }

        if (codice.Equals(LateraleDestro.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return LateraleDestro;
        }

        if (codice.Equals(Centrale.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return Centrale;
        }

        if (codice.Equals(PosterioreSinistroInterno.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return PosterioreSinistroInterno;
        }

        if (codice.Equals(PosterioreDestroInterno.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return PosterioreDestroInterno;
        }

        if (codice.Equals(PosterioreSinistroEsterno.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return PosterioreSinistroEsterno;
        }

        if (codice.Equals(PosterioreDestroEsterno.Codice, StringComparison.InvariantCultureIgnoreCase))
        {
            return PosterioreDestroEsterno;
        }

        return NonSpecificato;
    }

    /// <summary>
    /// The group defaults to null. A null group, or a key equal to NonDefinita, yields
    /// NonSpecificato. Otherwise the key's Codice is parsed, so a key code missing from the table
    /// also ends up as NonSpecificato. Only the key is read; the grouped items are ignored.
    /// </summary>
    public static PosizioneProblema GetPosizionePerControlloCustom(
        IGrouping<PosizioneControlloMasterCheck, MotivazioneEsitoNegativoControlloMasterCheck>? group = null)
    {
        if (group is not null && group.Key != PosizioneControlloMasterCheck.NonDefinita)
        {
            return ParseCodice(group.Key.Codice);
        }

        return NonSpecificato;
    }

    /// <summary>
    /// Maps by code string alone: a tire code "PSE" becomes PosterioreSinistroEsterno, and a code
    /// not in the table becomes NonSpecificato.
    /// </summary>
    public static PosizioneProblema GetPosizionePerControlloPneumatico(PosizionePneumatico posizione)
    {
        return ParseCodice(posizione.Codice);
    }

    /// <summary>
    /// Collapses the result to an axle. The two front tire positions give Anteriore, and every
    /// other position, inner and outer rear ones included, gives Posteriore. This method never
    /// returns NonSpecificato.
    /// </summary>
    public static PosizioneProblema GetPosizionePerControlloFreno(PosizionePneumatico posizione)
    {
        if (posizione == PosizionePneumatico.AnterioreSinistro ||
            posizione == PosizionePneumatico.AnterioreDestro)
        {
            return Anteriore;
        }

        return Posteriore;
    }

    /// <summary>
    /// Same string-based mapping as for tires; a lamp code absent from the table becomes
    /// NonSpecificato.
    /// </summary>
    public static PosizioneProblema GetPosizionePerControlloLampada(PosizioneLampada posizione)
    {
        return ParseCodice(posizione.Codice);
    }

    /// <summary>
    /// The predicate admits only the Codice property, so Descrizione is excluded from whatever
    /// property comparison the base class does with it.
    /// </summary>
    protected override Func<System.Reflection.PropertyInfo, bool> FilterComparisonProperties()
    {
        return pi => pi.Name == nameof(Codice);
    }
}
