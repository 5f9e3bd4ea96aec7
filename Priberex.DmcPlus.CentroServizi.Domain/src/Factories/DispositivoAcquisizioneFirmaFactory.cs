/*
 * Creates a signature capture device for a centre with a fresh identity, a name and the password
 * exactly as given.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

internal class DispositivoAcquisizioneFirmaFactory : IDispositivoAcquisizioneFirmaFactory
{
    public DispositivoAcquisizioneFirma Crea(Centro centro, string nome, string password) =>
        new(Identity.NewIdentity(), centro, nome, password);
}
