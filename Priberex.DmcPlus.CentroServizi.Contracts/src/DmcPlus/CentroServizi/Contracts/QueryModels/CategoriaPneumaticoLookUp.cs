/*
 * Maps one-letter tyre season codes to CategoriaPneumatico through a dictionary that the static
 * constructor fills once.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

using System.Collections.Generic;

public class CategoriaPneumaticoLookUp
{
    private static Dictionary<string, CategoriaPneumatico> values;

    static CategoriaPneumaticoLookUp()
    {
        values = new Dictionary<string, CategoriaPneumatico>();
        values.Add("E", CategoriaPneumatico.Estivo);
        values.Add("I", CategoriaPneumatico.Invernale);
        values.Add("A", CategoriaPneumatico.QuattroStagioni);
    }

    public static CategoriaPneumatico Parse(string codice)
    {
        CategoriaPneumatico result = CategoriaPneumatico.Unknown;

        // Null, empty or blank codes skip the lookup and return Unknown. Matching is
        // case-sensitive, so "e" does not match "E".
        if (!string.IsNullOrWhiteSpace(codice))
        {
            values.TryGetValue(codice, out result);
        }

        return result;
    }
}
