/*
 * Schema migration that adds a JSON acceptance column to SchedeDiLavoro and two boolean acceptance
 * flags to ConfigurazioniSistema, with Down removing exactly those three columns. Up and Down must
 * stay mirror images so the migration can be rolled back cleanly.
 */
using Priberex.DddInfrastructure.Core;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using NodaTime;

namespace  Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20220929085741_y156")]
    public partial class y156 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Declared non-nullable, so the SQL default fills every existing row with an empty
            // JSON object (JSONB_BUILD_OBJECT()) and lets the NOT NULL constraint apply to a
            // populated table.
            migrationBuilder.AddColumn<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AccettazioneLavori>>(
                name: "AccettazioneLavori",
                table: "SchedeDiLavoro",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "JSONB_BUILD_OBJECT()");

            // Existing configuration rows receive false, satisfying NOT NULL, and the same holds
            // for the following flag.
            migrationBuilder.AddColumn<bool>(
                name: "RichiediAccettazioneInformativaPrivacy",
                table: "ConfigurazioniSistema",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "RichiediAccettazioneLavori",
                table: "ConfigurazioniSistema",
                type: "boolean",
                nullable: false,
                defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping these columns on rollback discards any data stored in them.
            migrationBuilder.DropColumn(
                name: "AccettazioneLavori",
                table: "SchedeDiLavoro");

            migrationBuilder.DropColumn(
                name: "RichiediAccettazioneInformativaPrivacy",
                table: "ConfigurazioniSistema");

            migrationBuilder.DropColumn(
                name: "RichiediAccettazioneLavori",
                table: "ConfigurazioniSistema");
        }
    }
}
