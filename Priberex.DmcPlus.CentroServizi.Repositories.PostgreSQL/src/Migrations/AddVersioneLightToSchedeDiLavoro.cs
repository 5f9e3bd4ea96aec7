/*
 * Adds a non-nullable boolean VersioneLight column to the SchedeDiLavoro table on upgrade and
 * drops it again on rollback.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20210512134847_y125")]
    public partial class AddVersioneLightToSchedeDiLavoro : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing rows receive false, since a non-nullable column needs a value for every row
            // already present.
            migrationBuilder.AddColumn<bool>(
                name: "VersioneLight",
                table: "SchedeDiLavoro",
                type: "boolean",
                nullable: false,
                defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards its stored values, so upgrading again resets every row
            // to false.
            migrationBuilder.DropColumn(
                name: "VersioneLight",
                table: "SchedeDiLavoro");
        }
    }
}
