using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20210512140746_y126")]
    public partial class CentroServiziSchemaMigration3 : Migration
    {
        // Its target model (in the other Designer file) is the one of y125: there is nothing to apply.
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }
    }
}
