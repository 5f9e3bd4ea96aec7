/*
 * An Entity Framework Core migration for the PostgreSQL context that adds the TranscodificheErp
 * table when applied and removes it when rolled back. Up and Down are exact inverses.
 */
using System;
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20231031100153_y164")]
    public partial class CreateTranscodificheErpTable : Migration
    {
        /// <summary>
        /// Every column is created as non-nullable, so each insert must supply all seven values.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A string longer than its column's varchar limit is rejected by PostgreSQL. For
            // example, a 129-character ValoreLocale fails. CodiceModello holds whole numbers of up
            // to 20 digits.
            migrationBuilder.CreateTable(
                name: "TranscodificheErp",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Applicazione = table.Column<string>(type: "character varying(50)", maxLength: 50, nullable: false),
                    PCC = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: false),
                    ValoreLocale = table.Column<string>(type: "character varying(128)", maxLength: 128, nullable: false),
                    ValoreEsterno = table.Column<string>(type: "character varying(128)", maxLength: 128, nullable: false),
                    IsDestinatario = table.Column<bool>(type: "boolean", nullable: false),
                    CodiceModello = table.Column<decimal>(type: "numeric(20,0)", nullable: false)
                },
                constraints: table =>
                {
                    // Only Id is keyed, with no unique constraint on the value columns, so
                    // duplicate mapping rows are allowed.
                    table.PrimaryKey("PK_TranscodificheErp", x => x.Id);
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table discards all of its rows, so rolling back loses that data.
            migrationBuilder.DropTable(
                name: "TranscodificheErp");
        }
    }
}
