#region

// ReSharper disable All

#endregion

using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20221209092408_y158")]
    public partial class AddCentroConfigurationAutomationFlags : Migration
    {
        /// <summary>
        /// Runs when the database is migrated forward past this migration. It adds four boolean
        /// flag columns to the ConfigurazioniCentro table and does not transform any data.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each column is NOT NULL, so the default of false fills rows already in the table;
            // without it, adding the column would fail on a non-empty table. Existing rows
            // therefore start with every new flag switched off.
            migrationBuilder.AddColumn<bool>(
                name: "CompilazioneAutomaticaKilometriPercorrenzaAnnui",
                table: "ConfigurazioniCentro",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "CompilazioneAutomaticaRichiamiPerLeInversioni",
                table: "ConfigurazioniCentro",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "InvertiOrdinamentoSchedeInConsegna",
                table: "ConfigurazioniCentro",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "InvertiOrdinamentoSchedeTerminate",
                table: "ConfigurazioniCentro",
                type: "boolean",
                nullable: false,
                defaultValue: false);
        }

        /// <summary>
        /// Runs when rolling back past this migration. It drops exactly the four columns Up adds,
        /// so the table returns to its earlier shape.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping discards any values stored in these columns. If Up is applied again
            // afterwards, every row gets these flags back only as false.
            migrationBuilder.DropColumn(
                name: "CompilazioneAutomaticaKilometriPercorrenzaAnnui",
                table: "ConfigurazioniCentro");

            migrationBuilder.DropColumn(
                name: "CompilazioneAutomaticaRichiamiPerLeInversioni",
                table: "ConfigurazioniCentro");

            migrationBuilder.DropColumn(
                name: "InvertiOrdinamentoSchedeInConsegna",
                table: "ConfigurazioniCentro");

            migrationBuilder.DropColumn(
                name: "InvertiOrdinamentoSchedeTerminate",
                table: "ConfigurazioniCentro");
        }
    }
}
