/*
 * Reshapes the LongRunningOperations table when EF Core applies or reverts this migration on
 * PostgreSQL. Up replaces the ResultRecipient column with a one-character Result column and two
 * jsonb date columns. Down removes those three and restores ResultRecipient, but the values it
 * held are gone once Up has run.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20210324072522_y119")]
    public partial class AddLongRunningOperationDateColumns : Migration
    {
        /// <summary>
        /// Each added column is non-nullable, so a default is given to fill rows already in the
        /// table.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "ResultRecipient",
                table: "LongRunningOperations");

            // The Maybe<LocalDateTime> value is stored as jsonb, and existing rows receive the
            // empty JSON object built by jsonb_build_object().
            migrationBuilder.AddColumn<Maybe<NodaTime.LocalDateTime>>(
                name: "EndDateTime",
                table: "LongRunningOperations",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");

            // Existing rows get an empty string, which fits the one-character limit.
            migrationBuilder.AddColumn<string>(
                name: "Result",
                table: "LongRunningOperations",
                type: "character varying(1)",
                maxLength: 1,
                nullable: false,
                defaultValue: "");

            migrationBuilder.AddColumn<Maybe<NodaTime.LocalDateTime>>(
                name: "StartDateTime",
                table: "LongRunningOperations",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "EndDateTime",
                table: "LongRunningOperations");

            migrationBuilder.DropColumn(
                name: "Result",
                table: "LongRunningOperations");

            migrationBuilder.DropColumn(
                name: "StartDateTime",
                table: "LongRunningOperations");

            // ResultRecipient comes back as unbounded text, with an empty string in every existing
            // row.
            migrationBuilder.AddColumn<string>(
                name: "ResultRecipient",
                table: "LongRunningOperations",
                type: "text",
                nullable: false,
                defaultValue: "");
        }
    }
}
