/*
 * Creates a Proprieta with a new identity from the given CodiceProprieta, RagioneSociale and
 * PartitaIva values, with no further check here.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

internal class ProprietaFactory : IProprietaFactory
{
    public Proprieta Crea(CodiceProprieta codiceProprieta, RagioneSociale ragioneSociale, PartitaIva partitaIva) =>
        new(Identity.NewIdentity(), codiceProprieta, ragioneSociale, partitaIva);
}
