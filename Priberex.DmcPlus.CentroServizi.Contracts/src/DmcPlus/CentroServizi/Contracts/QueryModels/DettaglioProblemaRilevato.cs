namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// One detected problem with the customer's answer. IdLavoroAddizionale is null until an
/// additional job is created for it.
/// </summary>
public class DettaglioProblemaRilevato
{
	public Guid Id { get; set; }
	public Guid IdControlloMasterCheck { get; set; }
	public string DescrizioneTipologia { get; set; } = default!;
	public string DescrizionePosizione { get; set; } = default!;
	public IEnumerable<string> Descrizioni { get; set; } = default!;
	public RispostaProblemaRilevato Risposta { get; set; }
	public Guid? IdLavoroAddizionale { get; set; }
	public bool HaCommentoOFoto { get; set; }
	public bool IsAltro { get; set; }
	public string CodiceControllo { get; set; } = default!;
	public string CodicePosizione { get; set; } = default!;
}
