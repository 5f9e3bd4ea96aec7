/*
 * Declares creation of a DispositivoAcquisizioneFirma registered to a Centro, given a name and a
 * password string.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories
{
    public interface IDispositivoAcquisizioneFirmaFactory
    {
        DispositivoAcquisizioneFirma Crea(
            Centro centro,
            string nome,
            string password);
    }
}
