/*
 * Converts one-character check-outcome codes to TipoEsitoControlloMasterCheckQueryModel and back.
 * Both methods read one static dictionary, so Parse and GetString agree on every listed pair.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

using System.Collections.Generic;

public class TipoEsitoControlloMasterCheckQueryModelLookUp
{
    private static Dictionary<string, TipoEsitoControlloMasterCheckQueryModel> values;

    static TipoEsitoControlloMasterCheckQueryModelLookUp()
    {
        values = new Dictionary<string, TipoEsitoControlloMasterCheckQueryModel>();
        values.Add("N", TipoEsitoControlloMasterCheckQueryModel.Negativo);
        values.Add("P", TipoEsitoControlloMasterCheckQueryModel.Positivo);
        values.Add("X", TipoEsitoControlloMasterCheckQueryModel.NonEffettuato);
        // Unknown has its own code, so GetString(Unknown) returns "-" and Parse("-") gives
        // Unknown.
        values.Add("-", TipoEsitoControlloMasterCheckQueryModel.Unknown);
    }

    public static TipoEsitoControlloMasterCheckQueryModel Parse(string codice)
    {
        TipoEsitoControlloMasterCheckQueryModel result = TipoEsitoControlloMasterCheckQueryModel.Unknown;

        // A code not in the table yields the enum's default value from TryGetValue. A null code
        // throws ArgumentNullException.
        values.TryGetValue(codice, out result);

        return result;
    }

    public static string GetString(TipoEsitoControlloMasterCheckQueryModel enumValue)
    {
        string result = string.Empty;

        // Returns the first key whose value equals enumValue. Each value has at most one key here,
        // so the first match is the only one; an unmapped value returns an empty string.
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
