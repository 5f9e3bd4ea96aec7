/*
 * Translates codes for the answer to a detected problem into RispostaProblemaRilevato and back.
 * Parse and GetString read the same static dictionary, so the two directions always use the same
 * pairs.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

using System.Collections.Generic;

public class RispostaProblemaRilevatoLookUp
{
    private static Dictionary<string, RispostaProblemaRilevato> values;

    static RispostaProblemaRilevatoLookUp()
    {
        values = new Dictionary<string, RispostaProblemaRilevato>();
        values.Add("NC", RispostaProblemaRilevato.Unknown);
        values.Add("LR", RispostaProblemaRilevato.Rifiutato);
        values.Add("LP", RispostaProblemaRilevato.Posticipato);
        values.Add("LA", RispostaProblemaRilevato.Accettato);
        values.Add("PR", RispostaProblemaRilevato.LavoroProgrammato);
    }

    public static RispostaProblemaRilevato Parse(string codice)
    {
        RispostaProblemaRilevato result = RispostaProblemaRilevato.Unknown;

        // TryGetValue writes the enum's default value when the code is not in the table. A null
        // code throws ArgumentNullException.
        values.TryGetValue(codice, out result);

        return result;
    }

    public static string GetString(RispostaProblemaRilevato enumValue)
    {
        string result = string.Empty;

        // Scans the keys one by one for enumValue. Unknown has its own entry, so it returns "NC".
        // A value with no entry returns an empty string.
        foreach (var key in values.Keys)
        {
            if (values[key] == enumValue)
            {
                result = key;
                break;
            }
        }

        return result;
    }
}
