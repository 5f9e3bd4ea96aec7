/*
 * An Entity Framework Core migration for the PostgreSQL store. Up clears the
 * "AutomaticEagerLoading" comment from nine existing tables and then creates the
 * DispositiviAcquisizioneFirma table. Down undoes these steps in reverse order: it drops the new
 * table first and then puts the comment back on the same nine tables.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using NodaTime;
using NodaTime.Text;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to CentroServiziDbContext. The Migration
    /// attribute gives the id that EF Core records in its history table and uses to order
    /// migrations.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20211207163002_y127")]
    public class AddSignatureAcquisitionDevice : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Only oldComment is passed here, so the table's comment becomes null. The old value
            // is given so that the operation records what it replaced.
            migrationBuilder.AlterTable("ProblemiRilevati", oldComment: "AutomaticEagerLoading");

            migrationBuilder.AlterTable("PneumaticiVenduti", oldComment: "AutomaticEagerLoading");

            migrationBuilder.AlterTable("PneumaticiSmontati", oldComment: "AutomaticEagerLoading");

            migrationBuilder.AlterTable("PneumaticiInUso", oldComment: "AutomaticEagerLoading");

            migrationBuilder.AlterTable("PneumaticiInDeposito", oldComment: "AutomaticEagerLoading");

            migrationBuilder.AlterTable("LavoriAggiuntiDalTecnico", oldComment: "AutomaticEagerLoading");

            migrationBuilder.AlterTable("LavoriAddizionali", oldComment: "AutomaticEagerLoading");

            migrationBuilder.AlterTable("Lavori", oldComment: "AutomaticEagerLoading");

            migrationBuilder.AlterTable("ControlliMasterCheck", oldComment: "AutomaticEagerLoading");

            // Every column is non-nullable, so each insert must supply all six values.
            // CreatoRecord is a NodaTime Instant stored as timestamp with time zone.
            // VersioneDatiRifSirio holds whole numbers of up to 20 digits with no fractional part.
            migrationBuilder.CreateTable(
                name: "DispositiviAcquisizioneFirma",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    PlantUID = table.Column<Guid>(type: "uuid", nullable: false),
                    CreatoreRecord = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: false),
                    CreatoRecord = table.Column<Instant>(type: "timestamp with time zone", nullable: false),
                    Eliminato = table.Column<bool>(type: "boolean", nullable: false),
                    VersioneDatiRifSirio = table.Column<decimal>(type: "numeric(20,0)", nullable: false)
                },
                constraints: table =>
                {
                    // The key covers Id alone, and PlantUID gets no foreign key or index in this
                    // migration.
                    table.PrimaryKey("PK_DispositiviAcquisizioneFirma", x => x.Id);
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The table is dropped before any comments are restored, mirroring Up in reverse.
            migrationBuilder.DropTable(
                name: "DispositiviAcquisizioneFirma");

            // Passing comment here sets "AutomaticEagerLoading" back on the table, reversing the
            // matching AlterTable call in Up.
            migrationBuilder.AlterTable("ProblemiRilevati", comment: "AutomaticEagerLoading");

            migrationBuilder.AlterTable("PneumaticiVenduti", comment: "AutomaticEagerLoading");

            migrationBuilder.AlterTable("PneumaticiSmontati", comment: "AutomaticEagerLoading");

            migrationBuilder.AlterTable("PneumaticiInUso", comment: "AutomaticEagerLoading");

            migrationBuilder.AlterTable("PneumaticiInDeposito", comment: "AutomaticEagerLoading");

            migrationBuilder.AlterTable("LavoriAggiuntiDalTecnico", comment: "AutomaticEagerLoading");

            migrationBuilder.AlterTable("LavoriAddizionali", comment: "AutomaticEagerLoading");

            migrationBuilder.AlterTable("Lavori", comment: "AutomaticEagerLoading");

            migrationBuilder.AlterTable("ControlliMasterCheck", comment: "AutomaticEagerLoading");
        }
    }
}
