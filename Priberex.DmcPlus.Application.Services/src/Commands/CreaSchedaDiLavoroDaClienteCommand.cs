/*
 * Carries only the Guid IdCliente; no other input is accepted.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public class CreaSchedaDiLavoroDaClienteCommand
{
    public Guid IdCliente { get; set; }
}
