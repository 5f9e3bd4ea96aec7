/*
 * Adds two non-null jsonb columns, FirmaSpostamentoInConsegna and FirmaSpostamentoInTerminati, to
 * the SchedeDiLavoro table, and Down removes them again.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    public partial class y114 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The default jsonb_build_object() gives existing rows an empty JSON object, so a NOT
            // NULL column can be added to a table that already holds data.
            migrationBuilder.AddColumn<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.FirmaAddetto>>(
                name: "FirmaSpostamentoInConsegna",
                table: "SchedeDiLavoro",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");

            migrationBuilder.AddColumn<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.FirmaAddetto>>(
                name: "FirmaSpostamentoInTerminati",
                table: "SchedeDiLavoro",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");
        }

        /// <summary>
        /// Dropping the columns discards any signatures stored in them.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "FirmaSpostamentoInConsegna",
                table: "SchedeDiLavoro");

            migrationBuilder.DropColumn(
                name: "FirmaSpostamentoInTerminati",
                table: "SchedeDiLavoro");
        }
    }
}
