/*
 * Creates a Ponte for the given centre with a new identity and the given name, without checks.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

internal class PonteFactory : IPonteFactory
{
    public Ponte Crea(Centro centro, string nome) => new(Identity.NewIdentity(), centro, nome);
}
