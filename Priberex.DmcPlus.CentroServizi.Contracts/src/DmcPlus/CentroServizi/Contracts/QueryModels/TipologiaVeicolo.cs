namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Vehicle type. Unknown comes first, so a code the lookup does not know parses to Unknown.
/// </summary>
public enum TipologiaVeicolo
{
	Unknown,
	Auto,
	Moto,
	TrasportoLeggero,
	AltroVeicolo,
	Quattro_Ruote,
	Due_Ruote,
	Trasporto_Leggero
}
