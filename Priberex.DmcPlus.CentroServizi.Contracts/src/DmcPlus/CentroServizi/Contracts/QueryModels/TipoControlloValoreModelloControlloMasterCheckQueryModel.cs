namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Kind of value a master check field holds. Unknown comes first, so a code the lookup does not know parses to Unknown.
/// </summary>
public enum TipoControlloValoreModelloControlloMasterCheckQueryModel
{
	Unknown,
	Testo,
	NumeroIntero,
	NumeroDecimale,
	SceltaSingola,
	Data,
	AnnoMese,
	Range,
	Misura,
	SelezioneSiNo,
	SelezioneOpzioni,
	CampoSingoloNumero,
	StringaPredefinita,
	CampoSingoloConListino,
	CampoLibero,
	Boolean,
	Booleano,
	Numero,
	Scelta
}
