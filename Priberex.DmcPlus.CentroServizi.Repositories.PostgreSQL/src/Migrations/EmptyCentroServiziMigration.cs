/*
 * An EF Core migration that adds two non-nullable jsonb columns, AccountSms and NomeBreveCentro,
 * to the Centri table, and drops both again when it is rolled back.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using NodaTime;
using NodaTime.Extensions;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20220503085511_y136")]
    public partial class EmptyCentroServiziMigration : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Maybe<string> values are stored as jsonb, and the SQL default jsonb_build_object()
            // gives every existing row an empty JSON object, so the NOT NULL constraint holds
            // without a backfill.
            migrationBuilder.AddColumn<Maybe<string>>(
                name: "AccountSms",
                table: "Centri",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()"
            );

            migrationBuilder.AddColumn<Maybe<string>>(
                name: "NomeBreveCentro",
                table: "Centri",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()"
            );
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping both columns discards whatever values they held, so rolling back loses that
            // data.
            migrationBuilder.DropColumn(
                name: "AccountSms",
                table: "Centri");

            migrationBuilder.DropColumn(
                name: "NomeBreveCentro",
                table: "Centri");
        }
    }
}
