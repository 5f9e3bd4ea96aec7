namespace Priberex.DmcPlus.Application.Services.Commands;

/// <summary>
/// Gives the work sheet Id the customer IdCliente.
/// </summary>
public class CambiaClienteSchedaDiLavoroCommand
{
    public Guid Id { get; set; }
    public Guid IdCliente { get; set; }
}
