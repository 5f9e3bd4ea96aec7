/*
 * Adds the PneumaticiVenduti table for tyre rows that hang off a SchedeDiLavoro row, and removes
 * it again on rollback. Up creates the table with its primary key, a cascading foreign key and an
 * index on that key. Down drops the whole table in one step.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    public partial class y79 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // SchedaDiLavoroId is the only nullable column, so a row can exist without a parent
            // sheet; the Maybe-typed jsonb columns are non-null.
            migrationBuilder.CreateTable(
                name: "PneumaticiVenduti",
                columns: table => new
                {
                    Id = table.Column<System.Guid>(type: "uuid", nullable: false),
                    IdMarca = table.Column<System.Guid>(type: "uuid", nullable: false),
                    Montato = table.Column<bool>(type: "boolean", nullable: false),
                    SchedaDiLavoroId = table.Column<System.Guid>(type: "uuid", nullable: true),
                    IdLavoro = table.Column<System.Guid>(type: "uuid", nullable: false),
                    NomeMarca = table.Column<string>(type: "character varying(50)", maxLength: 50, nullable: false),
                    Cai = table.Column<Priberex.DddInfrastructure.Core.Maybe<string>>(type: "jsonb", nullable: false),
                    Categoria = table.Column<string>(type: "text", nullable: false),
                    Modello = table.Column<Priberex.DddInfrastructure.Core.Maybe<string>>(type: "jsonb", nullable: false),
                    Misura = table.Column<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.MisuraPneumatico>(type: "jsonb", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PneumaticiVenduti", x => x.Id);
                    // Deleting a SchedeDiLavoro row also deletes its tyre rows in the database,
                    // matching the Cascade behaviour in the model snapshot.
                    table.ForeignKey(
                        name: "FK_PneumaticiVenduti_SchedeDiLavoro_SchedaDiLavoroId",
                        column: x => x.SchedaDiLavoroId,
                        principalTable: "SchedeDiLavoro",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                },
                comment: "AutomaticEagerLoading");

            // Indexes the foreign key so lookups by sheet and cascade deletes avoid scanning the
            // table.
            migrationBuilder.CreateIndex(
                name: "IX_PneumaticiVenduti_SchedaDiLavoroId",
                table: "PneumaticiVenduti",
                column: "SchedaDiLavoroId");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Any tyre rows already stored are lost when this runs.
            migrationBuilder.DropTable(
                name: "PneumaticiVenduti");
        }
    }
}
