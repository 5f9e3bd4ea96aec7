/*
 * Exposes DispositivoAcquisizioneFirma aggregates through IDispositivoAcquisizioneFirmaRepository,
 * relying entirely on the EF repository base for its behaviour and adding only a constructor that
 * passes the context access on.
 */
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

public class DispositivoAcquisizioneFirmaRepository : EFRepository<DispositivoAcquisizioneFirma>,
    IDispositivoAcquisizioneFirmaRepository
{
    public DispositivoAcquisizioneFirmaRepository(IDbContextAccess dbContextAccess) : base(dbContextAccess)
    { }
}
