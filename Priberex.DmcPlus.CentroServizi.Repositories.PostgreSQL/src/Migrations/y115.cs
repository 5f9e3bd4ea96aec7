/*
 * Adds a required jsonb column, FirmaRisposta, to the ProblemiRilevati table, typed in the model
 * as Maybe<FirmaAddetto>; Down drops it again.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20210316211430_y115")]
    public partial class y115 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is not nullable, so rows that already exist are filled with
            // jsonb_build_object(), an empty JSON object.
            migrationBuilder.AddColumn<Maybe<FirmaAddetto>>(
                name: "FirmaRisposta",
                table: "ProblemiRilevati",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column deletes every signature stored in it.
            migrationBuilder.DropColumn(
                name: "FirmaRisposta",
                table: "ProblemiRilevati");
        }
    }
}
