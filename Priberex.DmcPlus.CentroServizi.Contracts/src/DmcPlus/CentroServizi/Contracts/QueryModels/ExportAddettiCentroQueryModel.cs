/*
 * One export row per centre: its code and name, then up to twenty staff names in fixed columns
 * Addetto1 to Addetto20. This keeps the table flat, so a centre with more staff has no column for
 * the extras.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class ExportAddettiCentroQueryModel
{
    /// <summary>
    /// The null! initialiser only silences nullable warnings. These two stay null until assigned,
    /// unlike the empty-string defaults in the other models.
    /// </summary>
    public string CodiceCentro { get; set; } = null!;
    public string NomeCentro { get; set; } = null!;
    public string? Addetto1 { get; set; }
    public string? Addetto2 { get; set; }
    public string? Addetto3 { get; set; }
    public string? Addetto4 { get; set; }
    public string? Addetto5 { get; set; }
    public string? Addetto6 { get; set; }
    public string? Addetto7 { get; set; }
    public string? Addetto8 { get; set; }
    public string? Addetto9 { get; set; }
    public string? Addetto10 { get; set; }
    public string? Addetto11 { get; set; }
    public string? Addetto12 { get; set; }
    public string? Addetto13 { get; set; }
    public string? Addetto14 { get; set; }
    public string? Addetto15 { get; set; }
    public string? Addetto16 { get; set; }
    public string? Addetto17 { get; set; }
    public string? Addetto18 { get; set; }
    public string? Addetto19 { get; set; }
    public string? Addetto20 { get; set; }
}
