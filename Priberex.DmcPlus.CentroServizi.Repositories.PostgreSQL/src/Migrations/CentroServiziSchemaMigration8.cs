using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    public partial class CentroServiziSchemaMigration8 : Migration
    {
        // The steps of this migration were not kept, nor its id; only its name is.
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }
    }
}
