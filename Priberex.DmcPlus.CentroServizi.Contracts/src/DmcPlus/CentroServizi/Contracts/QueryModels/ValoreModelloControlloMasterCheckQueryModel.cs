/*
 * Pairs a required-value flag with a list of control values; the flag starts false and the list
 * null.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class ValoreModelloControlloMasterCheckQueryModel
{
	public bool ValoreRichiesto { get; set; } = default!;
	public IEnumerable<ControlloValoreModelloControlloMasterCheckQueryModel> Controlli { get; set; } = default!;
}
