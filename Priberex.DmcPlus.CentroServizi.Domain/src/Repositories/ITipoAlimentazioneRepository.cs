/*
 * Declares audited TipoAlimentazione persistence without event raising, adding a Maybe-wrapped
 * lookup by a code string.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface ITipoAlimentazioneRepository : IAuditedRepository<TipoAlimentazione>, DddInfrastructure.Core.IRepository<TipoAlimentazione>
{
    Task<Maybe<TipoAlimentazione>> FindByCodice(string codice);
}
