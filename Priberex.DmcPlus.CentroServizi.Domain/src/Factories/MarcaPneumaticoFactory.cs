/*
 * Creates a tyre brand from its name with a fresh identity. Duplicate names are not checked here.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

internal class MarcaPneumaticoFactory : IMarcaPneumaticoFactory
{
    public MarcaPneumatico Crea(string marca) => new(Identity.NewIdentity(), marca);
}
