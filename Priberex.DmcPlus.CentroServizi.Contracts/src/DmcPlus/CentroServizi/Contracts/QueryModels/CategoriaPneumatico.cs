namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Tyre season. Unknown comes first, so a code the lookup does not know parses to Unknown.
/// </summary>
public enum CategoriaPneumatico
{
	Unknown,
	Estivo,
	Invernale,
	QuattroStagioni
}
