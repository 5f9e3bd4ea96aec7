/*
 * Holds just the target Id, left as Guid.Empty when not assigned.
 */
namespace Priberex.DmcPlus.Application.Services.Commands
{
    public class SpostaSchedaDiLavoroInVeicoliTerminatiCommand
    {
        public Guid Id { get; set; }
    }
}
