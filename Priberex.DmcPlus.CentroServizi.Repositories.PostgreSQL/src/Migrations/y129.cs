/*
 * Adds one boolean column to ConfigurazioniCentro and two jsonb columns to Centri, and Down drops
 * the same three so the schema can be rolled back.
 */
using Priberex.DddInfrastructure.Core;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20220317104232_y129")]
    public partial class y129 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Not nullable with default false, so rows already in the table get false instead of
            // making the add fail.
            migrationBuilder.AddColumn<bool>(
                name: "AbilitaGenerazioneProblemiVersioneLight",
                table: "ConfigurazioniCentro",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            // Maybe<string> is stored as jsonb; existing rows get an empty JSON object from
            // jsonb_build_object(), which the column needs because it is not nullable.
            migrationBuilder.AddColumn<Maybe<string>>(
                name: "LinkMasterCheck",
                table: "Centri",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");

            migrationBuilder.AddColumn<Maybe<string>>(
                name: "TestoIntroduttivoLinkMasterCheck",
                table: "Centri",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");
        }

        /// <summary>
        /// Drops exactly the columns Up added, so any data stored in them is lost on rollback.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "AbilitaGenerazioneProblemiVersioneLight",
                table: "ConfigurazioniCentro");

            migrationBuilder.DropColumn(
                name: "LinkMasterCheck",
                table: "Centri");

            migrationBuilder.DropColumn(
                name: "TestoIntroduttivoLinkMasterCheck",
                table: "Centri");
        }
    }
}
