/*
 * Code and description pair for a rim type, both starting null via default!.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class TipoCerchioQueryModel
{
	public string Codice { get; set; } = default!;
	public string Descrizione { get; set; } = default!;
}
