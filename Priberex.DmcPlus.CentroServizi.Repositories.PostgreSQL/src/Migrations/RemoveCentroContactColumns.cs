/*
 * Defines a migration whose Up leaves the schema unchanged and whose Down drops the Email and
 * Telefono columns from the Centri table.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    public partial class RemoveCentroContactColumns : Migration
    {
        /// <summary>
        /// Applying this migration changes nothing, while its target model still maps Email and
        /// Telefono on Centri as required jsonb columns.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "Email",
                table: "Centri");

            migrationBuilder.DropColumn(
                name: "Telefono",
                table: "Centri");
        }
    }
}
