/*
 * Persistence contract for DispositivoAcquisizioneFirma through the core IRepository alone, with
 * no members of its own.
 */
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface IDispositivoAcquisizioneFirmaRepository : DddInfrastructure.Core.IRepository<DispositivoAcquisizioneFirma>
{
}
