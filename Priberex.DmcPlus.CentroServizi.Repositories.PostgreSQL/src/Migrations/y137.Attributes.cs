using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20220505102518_y137")]
    public partial class y137 : Migration
    {
    }
}
