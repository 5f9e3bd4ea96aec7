namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Customer answer to a detected problem. Unknown comes first, so a code the lookup does not know parses to Unknown.
/// </summary>
public enum RispostaProblemaRilevato
{
	Unknown,
	Rifiutato,
	Posticipato,
	Accettato,
	LavoroProgrammato
}
