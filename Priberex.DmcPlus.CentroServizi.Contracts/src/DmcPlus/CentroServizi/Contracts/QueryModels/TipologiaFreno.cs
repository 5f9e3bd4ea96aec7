/*
 * Holds code tables for tyre positions, lamp positions and brake types, plus the TipologiaFreno
 * enum that the brake table maps to. Each table is its own class with a static dictionary, filled
 * once and read by both Parse and GetString. The two position tables reuse codes such as "AS" and
 * "PD". Because their dictionaries are separate, what a code means depends on which class parses
 * it.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

using System.Collections.Generic;

public class PosizionePneumaticoModelLookUp
{
    private static Dictionary<string, PosizionePneumatico> values;
    static PosizionePneumaticoModelLookUp()
    {
        values = new Dictionary<string, PosizionePneumatico>();

        // Codes are matched as whole strings, so "PS" and "PSE" are distinct keys and "PS" never
        // matches part of a longer code.
        values.Add("A", PosizionePneumatico.Anteriore);
        values.Add("P", PosizionePneumatico.Posteriore);
        values.Add("AS", PosizionePneumatico.AnterioreSinistro);
        values.Add("AD", PosizionePneumatico.AnterioreDestro);
        values.Add("PS", PosizionePneumatico.PosterioreSinistro);
        values.Add("PSE", PosizionePneumatico.PosterioreSinistroEsterno);
        values.Add("PSI", PosizionePneumatico.PosterioreSinistroInterno);
        values.Add("PD", PosizionePneumatico.PosterioreDestro);
        values.Add("PDE", PosizionePneumatico.PosterioreDestroEsterno);
        values.Add("PDI", PosizionePneumatico.PosterioreDestroInterno);
    }

    public static PosizionePneumatico Parse(string codice)
    {
        PosizionePneumatico result = PosizionePneumatico.Unknown;
        // A missing code leaves the default PosizionePneumatico value. A null code throws
        // ArgumentNullException.
        values.TryGetValue(codice, out result);
        return result;
    }

    public static string GetString(PosizionePneumatico enumValue)
    {
        string result = string.Empty;
        // Scans all ten entries in turn. Each value has exactly one code, so the first match is
        // the only one; an unmapped value returns an empty string.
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

public class PosizioneLampadaModelLookUp
{
    private static Dictionary<string, PosizioneLampada> values;
    static PosizioneLampadaModelLookUp()
    {
        values = new Dictionary<string, PosizioneLampada>();

        values.Add("AS", PosizioneLampada.AnterioreSinistro);
        values.Add("AD", PosizioneLampada.AnterioreDestro);
        values.Add("LS", PosizioneLampada.DirezioneSinistro);
        values.Add("LD", PosizioneLampada.DirezioneDestro);
        values.Add("PS", PosizioneLampada.PosterioreSinistro);
        values.Add("PD", PosizioneLampada.PosterioreDestro);
        values.Add("T", PosizioneLampada.Targa);
        values.Add("C", PosizioneLampada.Centrale);
    }

    public static PosizioneLampada Parse(string codice)
    {
        PosizioneLampada result = PosizioneLampada.Unknown;
        // Misses behave as in the tyre table: an unknown code gives the default PosizioneLampada,
        // and a null code throws.
        values.TryGetValue(codice, out result);
        return result;
    }

    public static string GetString(PosizioneLampada enumValue)
    {
        string result = string.Empty;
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

public class TipologiaFrenoLookUp
{
    private static Dictionary<string, TipologiaFreno> values;
    static TipologiaFrenoLookUp()
    {
        values = new Dictionary<string, TipologiaFreno>();

        values.Add("D", TipologiaFreno.Disco);
        values.Add("T", TipologiaFreno.Tamburo);
    }

    public static string GetString(TipologiaFreno enumValue)
    {
        string result = string.Empty;
        // Each current TipologiaFreno member has a code, so the scan finds one. A member added to
        // the enum without a table entry would return an empty string.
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

    public static TipologiaFreno Parse(string codice)
    {
        TipologiaFreno result = TipologiaFreno.Disco;

        // A null code throws ArgumentNullException instead of taking the fallback used for unknown
        // codes.
        values.TryGetValue(codice, out result);

        return result;
    }
}

/// <summary>
/// Brake type. Disco comes first, so a code the lookup does not know parses to Disco.
/// </summary>
public enum TipologiaFreno
{
    Disco,
    Tamburo
}
