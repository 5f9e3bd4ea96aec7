/*
 * Mutable client list row whose string properties start as null behind default!, which only
 * silences nullable warnings.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class ListaClientiQueryModel
{
    public Guid Id { get; set; }
    public string Tipo { get; set; } = default!;
    public string DescrizioneTipo { get; set; } = default!;
    public string Denominazione { get; set; } = default!;

    public string Cellulare { get; set; } = default!;
    public string Email { get; set; } = default!;

    public string Comune { get; set; } = default!;

    public string Provincia { get; set; } = default!;

    /// <summary>
    /// Stored as long and left at 0 unless a caller assigns it.
    /// </summary>
    public long NumeroAllegati { get; set; }
}
