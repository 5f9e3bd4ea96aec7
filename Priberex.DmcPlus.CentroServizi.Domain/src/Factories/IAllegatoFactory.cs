/*
 * Declares creation of an Allegato attached to any AggregateRoot type, built from raw byte content
 * and a file name.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories
{
    public interface IAllegatoFactory
    {
        Allegato Crea<T>(T aggregate, byte[] contenuto, string nomeFile)
            where T : AggregateRoot;
    }
}
