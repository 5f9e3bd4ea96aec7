/*
 * Exposes Lavoro entities through ILavoroQuery; it adds no members, so all querying comes from the
 * EFQuery base.
 */
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public class LavoroQuery : EFQuery<Lavoro>, ILavoroQuery
    {
        public LavoroQuery(IDbContextAccess dbContextAccess)
            : base(dbContextAccess)
        {
        }
    }
}
