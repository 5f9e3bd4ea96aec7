/*
 * Details for a negative check outcome. The three lists start empty, and only Commento is
 * nullable.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class EsitoNegativoControlloMasterCheckQueryModel
{
    public List<string> MotivazioniAnteriori { get; set; } = new();
    public List<string> MotivazioniPosteriori { get; set; } = new();
    public string? Commento { get; set; }
    public List<Guid> ListaFoto { get; set; } = new();
}
