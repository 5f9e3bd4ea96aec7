/*
 * Carries only the Id of the target, which is Guid.Empty if never set.
 */
namespace Priberex.DmcPlus.Application.Services.Commands
{
    public class SpostaSchedaDiLavoroInVeicoliDaFareCommand
    {
        public Guid Id { get; set; }
    }
}
