/*
 * Carries IdMasterCheck, a Chilometri count that defaults to 0, and NumeroChiave, which stays null
 * unless assigned.
 */
namespace Priberex.DmcPlus.Application.Services.Commands
{
    public class ValidaChilometriMasterCheckCommand
    {
        public Guid IdMasterCheck { get; set; }
        public int Chilometri { get; set; }
        public string NumeroChiave { get; set; }
    }
}
