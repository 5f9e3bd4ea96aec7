/*
 * EF Core migration that adds two non-nullable boolean columns to ConfigurazioniCentro in Up and
 * drops exactly those two in Down, leaving the table's other columns as they were.
 */
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using NodaTime;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20240320090354_y165")]
    /// <inheritdoc />
    public partial class AddAutoStatusMoveColumns : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is non-nullable, existing rows are filled with the default false
            // when it is added.
            migrationBuilder.AddColumn<bool>(
                name: "SpostaSchedeInStatoDaFareAutomaticamente",
                table: "ConfigurazioniCentro",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            // Added the same way, so every existing row starts with both flags false.
            migrationBuilder.AddColumn<bool>(
                name: "SpostaSchedeInStatoTerminatoAutomaticamente",
                table: "ConfigurazioniCentro",
                type: "boolean",
                nullable: false,
                defaultValue: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping discards any values stored since Up ran, and reapplying Up resets them to
            // false.
            migrationBuilder.DropColumn(
                name: "SpostaSchedeInStatoDaFareAutomaticamente",
                table: "ConfigurazioniCentro");

            migrationBuilder.DropColumn(
                name: "SpostaSchedeInStatoTerminatoAutomaticamente",
                table: "ConfigurazioniCentro");
        }
    }
}
