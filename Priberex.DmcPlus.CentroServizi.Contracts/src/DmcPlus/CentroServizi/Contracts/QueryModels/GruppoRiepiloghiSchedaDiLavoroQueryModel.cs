/*
 * Titled, typed group of RiepilogoSchedaDiLavoroQueryModel items. The list defaults to an empty
 * sequence, and NascondiSeVuoto is a separate flag.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class GruppoRiepiloghiSchedaDiLavoroQueryModel
{
    public string Titolo { get; set; } = string.Empty;
    public string Tipo { get; set; } = string.Empty;
    public bool NascondiSeVuoto { get; set; }
    public IEnumerable<RiepilogoSchedaDiLavoroQueryModel> RiepiloghiSchedaDiLavoro { get; set; } =
        Enumerable.Empty<RiepilogoSchedaDiLavoroQueryModel>();
}
