/*
 * Entity Framework Core migration that adds a non-nullable boolean column UsaVersioneLight to the
 * Centri table, and drops it again when rolled back.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20210511111746_y123")]
    public partial class CentroServiziSchemaMigration2 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so the false default fills the rows already in Centri
            // when the column is added.
            migrationBuilder.AddColumn<bool>(
                name: "UsaVersioneLight",
                table: "Centri",
                type: "boolean",
                nullable: false,
                defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards its stored values, so running Up again resets every row
            // to false.
            migrationBuilder.DropColumn(
                name: "UsaVersioneLight",
                table: "Centri");
        }
    }
}
