namespace Priberex.DmcPlus.Application.Services.Commands;

/// <summary>
/// Gives the work sheet Id the vehicle IdVeicolo (and that vehicle's customer).
/// </summary>
public class CambiaVeicoloSchedaDiLavoroCommand
{
    public Guid Id { get; set; }
    public Guid IdVeicolo { get; set; }
}
