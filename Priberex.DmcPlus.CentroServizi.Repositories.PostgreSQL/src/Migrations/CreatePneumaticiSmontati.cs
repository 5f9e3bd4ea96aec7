/*
 * Adds the PneumaticiSmontati table to the PostgreSQL schema and removes it again on rollback. Up
 * creates the table with its primary key, a foreign key to SchedeDiLavoro and an index on that
 * key. Down drops the table. The partial class shares its name with the part that carries the
 * DbContext and Migration attributes, which together identify this migration.
 */
using System;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    public partial class CreatePneumaticiSmontati : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Maybe and structured values go into jsonb columns marked not null, so every row
            // needs a non-null JSON value even when a Maybe is empty; only SchedaDiLavoroId may be
            // NULL.
            migrationBuilder.CreateTable(
                name: "PneumaticiSmontati",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Posizione = table.Column<string>(type: "text", nullable: false),
                    Usura = table.Column<Maybe<UsuraPneumatico>>(type: "jsonb", nullable: false),
                    Destinazione = table.Column<Maybe<DestinazionePneumaticoSmontato>>(type: "jsonb", nullable: false),
                    SchedaDiLavoroId = table.Column<Guid>(type: "uuid", nullable: true),
                    IdMarca = table.Column<Guid>(type: "uuid", nullable: false),
                    NomeMarca = table.Column<string>(type: "character varying(50)", maxLength: 50, nullable: false),
                    Modello = table.Column<Maybe<string>>(type: "jsonb", nullable: false),
                    Categoria = table.Column<string>(type: "text", nullable: false),
                    Cai = table.Column<Maybe<string>>(type: "jsonb", nullable: false),
                    Misura = table.Column<MisuraPneumatico>(type: "jsonb", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PneumaticiSmontati", x => x.Id);
                    // With Restrict, PostgreSQL rejects deleting a SchedeDiLavoro row while rows
                    // in this table still reference it.
                    table.ForeignKey(
                        name: "FK_PneumaticiSmontati_SchedeDiLavoro_SchedaDiLavoroId",
                        column: x => x.SchedaDiLavoroId,
                        principalTable: "SchedeDiLavoro",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                },
                comment: "AutomaticEagerLoading");

            // Indexes the foreign key so that lookups and joins by SchedaDiLavoroId avoid a full
            // table scan.
            migrationBuilder.CreateIndex(
                name: "IX_PneumaticiSmontati_SchedaDiLavoroId",
                table: "PneumaticiSmontati",
                column: "SchedaDiLavoroId");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also drops its index and foreign key, so Down needs no separate
            // steps for them.
            migrationBuilder.DropTable(
                name: "PneumaticiSmontati");
        }
    }
}
