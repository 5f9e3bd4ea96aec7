/*
 * EF Core migration that adds a required boolean column to ConfigurazioniCentro in Up and drops it
 * in Down, which reverses Up.
 */
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20210402090413_y122")]
    public partial class TargetModelSnapshotMigration : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing rows receive false, since a non-nullable column needs a value for them.
            migrationBuilder.AddColumn<bool>(
                name: "NascondiPrezziNelMasterCheck",
                table: "ConfigurazioniCentro",
                type: "boolean",
                nullable: false,
                defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Stored values are lost here; reapplying Up resets every row to false.
            migrationBuilder.DropColumn(
                name: "NascondiPrezziNelMasterCheck",
                table: "ConfigurazioniCentro");
        }
    }
}
