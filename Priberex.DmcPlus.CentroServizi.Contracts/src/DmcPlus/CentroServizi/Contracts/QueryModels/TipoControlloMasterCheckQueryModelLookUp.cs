/*
 * Parses one-letter check-type codes into TipoControlloMasterCheckQueryModel, using a dictionary
 * that the static constructor fills once. There is no reverse mapping from value to code.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

using System.Collections.Generic;

public class TipoControlloMasterCheckQueryModelLookUp
{
    private static Dictionary<string, TipoControlloMasterCheckQueryModel> values;

    /// <summary>
    /// Must equal the key registered for TipoControlloMasterCheckQueryModel.Custom below; changing
    /// one without the other breaks the pairing.
    /// </summary>
    public const string Custom = "C";

    static TipoControlloMasterCheckQueryModelLookUp()
    {
        // Add throws on a repeated code, which would fail type initialization and leave every
        // member of this class unusable.
        values = new Dictionary<string, TipoControlloMasterCheckQueryModel>();
        values.Add("C", TipoControlloMasterCheckQueryModel.Custom);
        values.Add("P", TipoControlloMasterCheckQueryModel.Pneumatici);
        values.Add("F", TipoControlloMasterCheckQueryModel.Freni);
        values.Add("L", TipoControlloMasterCheckQueryModel.Lampade);
        values.Add("E", TipoControlloMasterCheckQueryModel.Etichetta);
    }

    public static TipoControlloMasterCheckQueryModel TipoControlloMasterCheckQueryModelCustom()
    {
        return TipoControlloMasterCheckQueryModel.Custom;
    }

    public static TipoControlloMasterCheckQueryModel Parse(string codice)
    {
        TipoControlloMasterCheckQueryModel result = TipoControlloMasterCheckQueryModel.Unknown;

        values.TryGetValue(codice, out result);

        return result;
    }
}
