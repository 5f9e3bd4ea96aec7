using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20220517125921_y144")]
    public partial class y144 : Migration
    {
        // The steps of this migration were not kept; only its id and name are.
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }
    }
}
