/*
 * Read model of a master check template for a centro, with code, name, state and its control
 * entries; Controlli starts null through default! until assigned.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class TemplateMasterCheckQueryModel
{
	public Guid Id { get; set; }
	public Guid IdCentro { get; set; }
	public string Codice { get; set; } = default!;
	public string Nome { get; set; } = default!;
	public TemplateMasterCheckModelStato Stato { get; set; }
	public IEnumerable<TemplateMasterCheckModelloControlloQueryModel> Controlli { get; set; } = default!;
}
