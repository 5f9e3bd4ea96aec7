/*
 * EF Core migration that adds a required text column "Profilo" to the "Utenti" table when applied,
 * and drops it again when reverted.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20220909144624_y155")]
    public partial class AddUtentiProfilo : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing rows receive the default value, so the non-nullable column can be added to
            // a table that already holds data.
            migrationBuilder.AddColumn<string>(
                name: "Profilo",
                table: "Utenti",
                type: "text",
                nullable: false,
                defaultValue: "");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverting discards every value stored in the column.
            migrationBuilder.DropColumn(
                name: "Profilo",
                table: "Utenti");
        }
    }
}
