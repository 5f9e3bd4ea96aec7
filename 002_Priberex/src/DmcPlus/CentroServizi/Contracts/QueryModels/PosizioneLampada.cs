namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Lamp position as the query models show it. Unknown comes first, so a code the lookup does not know parses to Unknown.
/// </summary>
public enum PosizioneLampada
{
	Unknown,
	AnterioreSinistro,
	AnterioreDestro,
	DirezioneSinistro,
	DirezioneDestro,
	PosterioreSinistro,
	PosterioreDestro,
	Targa,
	Centrale,
	LateraleSinistro,
	LateraleDestro,
	AnterioreSinistra,
	AnterioreDestra,
	LateraleSinistra,
	LateraleDestra,
	PosterioreSinistra,
	PosterioreDestra,
	PosterioreCentrale
}
