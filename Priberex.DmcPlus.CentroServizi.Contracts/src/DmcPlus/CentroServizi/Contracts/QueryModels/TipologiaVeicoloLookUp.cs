/*
 * Maps vehicle-type codes "A", "M" and "TL" to TipologiaVeicolo and back, through one static
 * dictionary shared by Parse and GetString.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

using System.Collections.Generic;

public class TipologiaVeicoloLookUp
{
    private static Dictionary<string, TipologiaVeicolo> values;
    static TipologiaVeicoloLookUp()
    {
        values = new Dictionary<string, TipologiaVeicolo>();

        values.Add("A", TipologiaVeicolo.Auto);
        values.Add("M", TipologiaVeicolo.Moto);
        values.Add("TL", TipologiaVeicolo.TrasportoLeggero);
    }

    public static TipologiaVeicolo Parse(string codice)
    {
        TipologiaVeicolo result = TipologiaVeicolo.Unknown;

        // An unknown code yields the default TipologiaVeicolo value. A null code throws
        // ArgumentNullException.
        values.TryGetValue(codice, out result);

        return result;
    }

    public static string GetString(TipologiaVeicolo enumValue)
    {
        string result = string.Empty;
        // Unknown has no entry in this table, so GetString(TipologiaVeicolo.Unknown) returns an
        // empty string.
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
