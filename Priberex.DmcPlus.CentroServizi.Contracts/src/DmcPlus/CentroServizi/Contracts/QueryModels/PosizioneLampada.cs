namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Lamp position as the query models show it. Unknown comes first, so a code the lookup does not know parses to Unknown.
/// The positions after Centrale are the same positions under the names the master-check query shows them by,
/// so a position the screen shows is saved under its code.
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
	LateraleSinistro = DirezioneSinistro,
	LateraleDestro = DirezioneDestro,
	AnterioreSinistra = AnterioreSinistro,
	AnterioreDestra = AnterioreDestro,
	LateraleSinistra = DirezioneSinistro,
	LateraleDestra = DirezioneDestro,
	PosterioreSinistra = PosterioreSinistro,
	PosterioreDestra = PosterioreDestro,
	PosterioreCentrale = Centrale
}
