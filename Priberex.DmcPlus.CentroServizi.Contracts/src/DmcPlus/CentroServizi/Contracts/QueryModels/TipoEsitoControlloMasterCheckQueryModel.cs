namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Result of a master check control. Unknown comes first, so a code the lookup does not know parses to Unknown.
/// </summary>
public enum TipoEsitoControlloMasterCheckQueryModel
{
	Unknown,
	Positivo,
	Negativo,
	NonEffettuato,
	Eccezione,

	// Name of the domain's "-" result, stored as Unknown.
	NonImpostato = Unknown
}
