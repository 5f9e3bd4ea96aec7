namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// State of a master check template.
/// </summary>
public enum TemplateMasterCheckModelStato
{
	Attivo,
	Inattivo
}
