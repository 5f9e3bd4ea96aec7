/*
 * Adds two tables for master checks and links them. MasterCheck holds the audit and soft-delete
 * columns plus a work-sheet id, and ControlliMasterCheck holds one row per check, tied to its
 * MasterCheck by a cascading foreign key. Up creates the parent before the child, and Down drops
 * them in reverse, so the foreign key never points at a missing table. Value-object and Maybe
 * columns are stored as jsonb.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using NodaTime;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    public partial class CreateMasterCheckTables : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // IdSchedaDiLavoro is a plain uuid column here, with no foreign key to SchedeDiLavoro
            // declared in this migration.
            migrationBuilder.CreateTable(
                name: "MasterCheck",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    Deleted = table.Column<bool>(nullable: false),
                    Version = table.Column<decimal>(nullable: false),
                    CreationDate = table.Column<ZonedDateTime>(nullable: false),
                    CreatedBy = table.Column<UserInfo>(type: "jsonb", nullable: false),
                    LastModifiedDate = table.Column<ZonedDateTime>(nullable: false),
                    LastModifiedBy = table.Column<UserInfo>(type: "jsonb", nullable: false),
                    DeletedDate = table.Column<Maybe<ZonedDateTime>>(type: "jsonb", nullable: false),
                    DeletedBy = table.Column<Maybe<UserInfo>>(type: "jsonb", nullable: false),
                    IdSchedaDiLavoro = table.Column<Guid>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_MasterCheck", x => x.Id);
                });

            // Maybe columns such as Esito are declared non-nullable, so an absent value lives
            // inside the jsonb and never becomes an SQL NULL.
            migrationBuilder.CreateTable(
                name: "ControlliMasterCheck",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    Opzionale = table.Column<bool>(nullable: false),
                    ModelloEsitoPositivo = table.Column<ModelloValoreControlloMasterCheck>(type: "jsonb", nullable: false),
                    ModelloEsitoNegativo = table.Column<EsitoNegativoModelloControlloMasterCheck>(type: "jsonb", nullable: false),
                    Esito = table.Column<Maybe<EsitoControlloMasterCheck>>(type: "jsonb", nullable: false),
                    MasterCheckId = table.Column<Guid>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ControlliMasterCheck", x => x.Id);
                    // Cascade means deleting a MasterCheck row also deletes every
                    // ControlliMasterCheck row that points at it.
                    table.ForeignKey(
                        name: "FK_ControlliMasterCheck_MasterCheck_MasterCheckId",
                        column: x => x.MasterCheckId,
                        principalTable: "MasterCheck",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // This index matches HasIndex("MasterCheckId") in the target model and speeds up
            // loading the controls of one master check.
            migrationBuilder.CreateIndex(
                name: "IX_ControlliMasterCheck_MasterCheckId",
                table: "ControlliMasterCheck",
                column: "MasterCheckId");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The child table goes first, because dropping MasterCheck while the foreign key still
            // references it would fail.
            migrationBuilder.DropTable(
                name: "ControlliMasterCheck");

            migrationBuilder.DropTable(
                name: "MasterCheck");
        }
    }
}
