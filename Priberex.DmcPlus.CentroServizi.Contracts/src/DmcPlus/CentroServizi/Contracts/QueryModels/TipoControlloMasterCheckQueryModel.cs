namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Kind of a master check control. Unknown comes first, so a code the lookup does not know parses to Unknown.
/// The kinds at the end are the same kinds under the names the master-check query reads them by.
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
	Campo,
	Standard,
	BooleanoCompletabileConImmagini,
	LampadeInSerie,
	SelezioneCheckbox,
	Generico = Custom,
	Riassuntivo = Etichetta,
	ControlloPneumatici = Pneumatici,
	ControlloSospensioni = Freni,
	ControlloLampadine = Lampade
}
