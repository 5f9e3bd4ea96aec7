namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Whether a checked tyre is in use or removed.
/// </summary>
public enum TipoPneumatico
{
	InUso,
	Smontato,
	Anteriore
}
