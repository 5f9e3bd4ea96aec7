/*
 * Entity Framework Core migration that adds a required text column, NomeCentro, to the Centri
 * table and drops it again on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20210325145108_y121")]
    public partial class AddCentroName : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so existing rows get an empty string.
            migrationBuilder.AddColumn<string>(
                name: "NomeCentro",
                table: "Centri",
                type: "text",
                nullable: false,
                defaultValue: "");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any names stored in it, and re-applying Up cannot bring
            // them back.
            migrationBuilder.DropColumn(
                name: "NomeCentro",
                table: "Centri");
        }
    }
}
