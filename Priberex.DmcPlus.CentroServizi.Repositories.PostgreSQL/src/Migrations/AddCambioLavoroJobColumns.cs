/*
 * Adds a non-null jsonb column named CambioLavoro to three tables, LavoriAggiuntiDalTecnico,
 * LavoriAddizionali and Lavori, and Down removes those three columns again. The DbContext and
 * Migration attributes tie it to CentroServiziDbContext under the id 20230919144400_s161.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20230919144400_s161")]
    public partial class AddCambioLavoroJobColumns : Migration
    {
        /// <inheritdoc />
        [UsedImplicitly]
        protected override void Up([NotNull] MigrationBuilder migrationBuilder)
        {
            // Because the column is non-null, the SQL default JSONB_BUILD_OBJECT() fills each
            // existing row with an empty JSON object, so the column can be added to a table that
            // already holds rows.
            migrationBuilder.AddColumn<Maybe<ModificaCambioLavoro>>(
                name: "CambioLavoro",
                table: "LavoriAggiuntiDalTecnico",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "JSONB_BUILD_OBJECT()");

            // Same column definition and default as above, for this table.
            migrationBuilder.AddColumn<Maybe<ModificaCambioLavoro>>(
                name: "CambioLavoro",
                table: "LavoriAddizionali",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "JSONB_BUILD_OBJECT()");

            // Same column definition and default as above, for this table.
            migrationBuilder.AddColumn<Maybe<ModificaCambioLavoro>>(
                name: "CambioLavoro",
                table: "Lavori",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "JSONB_BUILD_OBJECT()");
        }

        /// <inheritdoc />
        [UsedImplicitly]
        protected override void Down([NotNull] MigrationBuilder migrationBuilder)
        {
            // Dropping the column deletes whatever CambioLavoro data it holds, so rolling back
            // loses those values.
            migrationBuilder.DropColumn(
                name: "CambioLavoro",
                table: "LavoriAggiuntiDalTecnico");

            // Same column drop as above, for this table.
            migrationBuilder.DropColumn(
                name: "CambioLavoro",
                table: "LavoriAddizionali");

            // Same column drop as above, for this table.
            migrationBuilder.DropColumn(
                name: "CambioLavoro",
                table: "Lavori");
        }
    }
}
