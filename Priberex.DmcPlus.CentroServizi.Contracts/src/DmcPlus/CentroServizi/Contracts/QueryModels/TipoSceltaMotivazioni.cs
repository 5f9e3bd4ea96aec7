namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Single or multiple choice of the reasons for a negative result. Unknown comes first, so a code the lookup does not know parses to Unknown.
/// </summary>
public enum TipoSceltaMotivazioni
{
	Unknown,
	Singola,
	Multipla,
	RadioButton,
	SceltaMultipla,
	MultiScelta,
	Nessuna
}
