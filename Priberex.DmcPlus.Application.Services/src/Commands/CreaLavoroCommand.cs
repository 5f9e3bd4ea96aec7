namespace Priberex.DmcPlus.Application.Services.Commands;

/// <summary>
/// Oggetto che rappresenta il comando utilizzato per creare un oggetto di tipo Lavoro
/// </summary>
public class CreaLavoroCommand
{
    public string? Descrizione { get; set; }
    public string? Categoria { get; set; }
    public string? Commento { get; set; }
    public decimal? PrezzoUnitario { get; set; }
    /// <summary>
    /// Nullable decimal, unlike the int Quantita of the tyre job, so fractional or missing
    /// quantities pass.
    /// </summary>
    public decimal? Quantita { get; set; }
    public Guid? IdAddetto { get; set; }
    public Guid? IdPonte { get; set; }
    /// <summary>
    /// Not nullable, so it reads as false when left unset.
    /// </summary>
    public bool CambioStagionale { get; set; }
}
