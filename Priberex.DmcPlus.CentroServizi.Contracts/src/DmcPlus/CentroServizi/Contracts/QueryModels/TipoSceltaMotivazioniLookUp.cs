/*
 * Parses "S" or "M" into single or multiple choice of reasons through a static table. Any other
 * code yields the enum's default value, and a null code throws.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

using System.Collections.Generic;

public class TipoSceltaMotivazioniLookUp
{
    private static Dictionary<string, TipoSceltaMotivazioni> values;

    static TipoSceltaMotivazioniLookUp()
    {
        values = new Dictionary<string, TipoSceltaMotivazioni>();
        values.Add("S", TipoSceltaMotivazioni.Singola);
        values.Add("M", TipoSceltaMotivazioni.Multipla);
    }

    public static TipoSceltaMotivazioni Parse(string codice)
    {
        TipoSceltaMotivazioni result = TipoSceltaMotivazioni.Unknown;

        values.TryGetValue(codice, out result);

        return result;
    }
}
