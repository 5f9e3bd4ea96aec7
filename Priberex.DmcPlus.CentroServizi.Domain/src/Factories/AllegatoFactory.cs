/*
 * Creates an attachment for any aggregate root by handing a fresh identity, the content bytes and
 * the file name to Allegato.Crea.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

internal class AllegatoFactory : IAllegatoFactory
{
    public Allegato Crea<T>(T aggregate, byte[] contenuto, string nomeFile) where T : AggregateRoot =>
        Allegato.Crea(Identity.NewIdentity(), aggregate, contenuto, nomeFile);
}
