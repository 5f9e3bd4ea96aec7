using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20211214215215_y128")]
    public partial class AddDispositiviAcquisizioneFirmaPassword : Migration
    {
        // The steps of this migration were not kept; only its id and name are.
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }
    }
}
