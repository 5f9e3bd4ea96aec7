using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    internal partial class CentroServiziDbContextModelSnapshot : ModelSnapshot { }
}
