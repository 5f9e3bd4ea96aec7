namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Kind of a master check control. Unknown comes first, so a code the lookup does not know parses to Unknown.
/// </summary>
public enum TipoControlloMasterCheckQueryModel
{
	Unknown,
	Custom,
	Pneumatici,
	Freni,
	Lampade,
	Etichetta,
	Pneumatico,
	Generico,
	Riassuntivo,
	ControlloPneumatici,
	ControlloSospensioni,
	ControlloLampadine,
	Campo,
	Standard,
	BooleanoCompletabileConImmagini,
	LampadeInSerie,
	SelezioneCheckbox
}
