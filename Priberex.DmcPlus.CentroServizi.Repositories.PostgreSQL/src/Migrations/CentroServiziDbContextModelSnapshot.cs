using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    internal partial class CentroServiziDbContextModelSnapshot : ModelSnapshot
    {
        // The model of the last migration was not kept here.
        protected override void BuildModel(Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder)
        {
        }
    }
}
