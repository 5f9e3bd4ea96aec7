using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20220527081602_y150")]
    public partial class AddFaqsContainsVideoColumn : Migration
    {
        // The steps of this migration were not kept; only its id and name are.
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }
    }
}
