/*
 * Adds a non-nullable jsonb column NumeroChiave to the SchedeDiLavoro table, mapped to
 * Maybe<string>, and Down removes it again.
 */
using Priberex.DddInfrastructure.Core;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20221011151352_y157")]
    public class AddNumeroChiaveToSchedeDiLavoro : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing rows get an empty JSON object from the SQL default, which lets the column
            // be NOT NULL on a table that already has data.
            migrationBuilder.AddColumn<Maybe<string>>(
                name: "NumeroChiave",
                table: "SchedeDiLavoro",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "JSONB_BUILD_OBJECT()");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back discards every stored NumeroChiave value.
            migrationBuilder.DropColumn(
                name: "NumeroChiave",
                table: "SchedeDiLavoro");
        }
    }
}
