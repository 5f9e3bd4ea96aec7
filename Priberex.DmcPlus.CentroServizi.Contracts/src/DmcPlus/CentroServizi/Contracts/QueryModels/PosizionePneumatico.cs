namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Tyre position as the query models show it. Unknown comes first, so a code the lookup does not know parses to Unknown.
/// </summary>
public enum PosizionePneumatico
{
	Unknown,
	Anteriore,
	Posteriore,
	AnterioreSinistro,
	AnterioreDestro,
	PosterioreSinistro,
	PosterioreSinistroEsterno,
	PosterioreSinistroInterno,
	PosterioreDestro,
	PosterioreDestroEsterno,
	PosterioreDestroInterno,
	Nessuna,
	Centrale
}
