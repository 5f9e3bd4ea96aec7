/*
 * Entity Framework Core migration that adds a required jsonb column, FirmaPrimoSalvataggio, to the
 * SchedeDiLavoro table on Up and removes it on Down.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Migrations.Operations.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20210316212937_y116")]
    public partial class SchemaUpdateMigration : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so rows already in the table need a value; the default
            // SQL gives each one an empty JSON object from jsonb_build_object().
            migrationBuilder.AddColumn<Maybe<FirmaAddetto>>(
                name: "FirmaPrimoSalvataggio",
                table: "SchedeDiLavoro",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards whatever it holds; running Up again restores only the
            // empty-object default.
            migrationBuilder
            .DropColumn(
                name: "FirmaPrimoSalvataggio",
                table: "SchedeDiLavoro");
        }
    }
}
