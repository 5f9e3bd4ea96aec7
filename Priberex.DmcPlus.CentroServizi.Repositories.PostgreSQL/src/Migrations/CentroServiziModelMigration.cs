/*
 * Adds a required boolean column to the Centri table of the PostgreSQL database, and removes it
 * again when the migration is rolled back.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20210318081025_y117")]
    public partial class CentroServiziModelMigration : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The false default fills every existing row, since PostgreSQL rejects a non-null
            // column without a default on a populated table.
            migrationBuilder.AddColumn<bool>(
                name: "EscludiDalleEsportazioni",
                table: "Centri",
                type: "boolean",
                nullable: false,
                defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping discards the stored flags, so re-applying Up resets every row to false.
            migrationBuilder.DropColumn(
                name: "EscludiDalleEsportazioni",
                table: "Centri");
        }
    }
}
