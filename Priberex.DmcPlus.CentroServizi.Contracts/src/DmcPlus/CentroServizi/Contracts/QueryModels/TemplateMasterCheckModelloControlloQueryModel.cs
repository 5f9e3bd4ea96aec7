/*
 * One control entry of a master check template, giving its position and whether it is mandatory.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class TemplateMasterCheckModelloControlloQueryModel
{
	public Guid IdModelloControlloMasterCheck { get; set; }
	public string TipoControlloPredefinito { get; set; } = default!;
	public int Ordine { get; set; }
	public bool Obbligatorio { get; set; }
}
