/*
 * Sealed lookup row for a fuel type: identifier, sort order, code and description, strings
 * defaulting to empty.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public sealed class TipoAlimentazioneQueryModel
{
	public Guid Id { get; set; }
	public int Ordine { get; set; }
	public string Codice { get; set; } = string.Empty;
	public string Descrizione { get; set; } = string.Empty;
}
