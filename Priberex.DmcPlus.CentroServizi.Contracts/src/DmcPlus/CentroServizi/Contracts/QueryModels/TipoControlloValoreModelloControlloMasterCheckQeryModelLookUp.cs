/*
 * Parses value-type codes into TipoControlloValoreModelloControlloMasterCheckQueryModel, using a
 * table that the static constructor builds once. The codes cover text, whole and decimal numbers,
 * single choice, date, and year with month. Only parsing is offered; there is no code lookup for
 * an enum value.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

using System.Collections.Generic;

public class TipoControlloValoreModelloControlloMasterCheckQeryModelLookUp
{
    private static Dictionary<string, TipoControlloValoreModelloControlloMasterCheckQueryModel> values;

    static TipoControlloValoreModelloControlloMasterCheckQeryModelLookUp()
    {
        values = new Dictionary<string, TipoControlloValoreModelloControlloMasterCheckQueryModel>();
        values.Add("T", TipoControlloValoreModelloControlloMasterCheckQueryModel.Testo);
        values.Add("NI", TipoControlloValoreModelloControlloMasterCheckQueryModel.NumeroIntero);
        values.Add("ND", TipoControlloValoreModelloControlloMasterCheckQueryModel.NumeroDecimale);
        values.Add("SS", TipoControlloValoreModelloControlloMasterCheckQueryModel.SceltaSingola);
        values.Add("D", TipoControlloValoreModelloControlloMasterCheckQueryModel.Data);
        values.Add("AM", TipoControlloValoreModelloControlloMasterCheckQueryModel.AnnoMese);
    }

    public static TipoControlloValoreModelloControlloMasterCheckQueryModel Parse(string codice)
    {
        TipoControlloValoreModelloControlloMasterCheckQueryModel result = TipoControlloValoreModelloControlloMasterCheckQueryModel.Unknown;

        // The match is exact and case-sensitive, so "nd" or " ND" miss the table and yield the
        // enum's default value. A null code throws.
        values.TryGetValue(codice, out result);

        return result;
    }
}
