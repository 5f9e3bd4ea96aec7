namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;

    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20230927124917_y163")]
    public partial class y163 : Migration
    {
        // The steps of this migration were not kept; only its id and name are.
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }
    }
}
