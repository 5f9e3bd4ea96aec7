/*
 * Renames two columns of the Centri table in place, so their stored values carry over; Up applies
 * the new names and Down restores the old ones.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using NodaTime;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20220329202622_y130")]
    public partial class y130 : Migration
    {
        /// <summary>
        /// RenameColumn keeps the data and column type, unlike a drop and add pair, so existing
        /// values survive the change.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.RenameColumn(
                name: "TestoIntroduttivoLinkMasterCheck",
                table: "Centri",
                newName: "TestoIntroduttivoRecensioniGoogle");

            migrationBuilder.RenameColumn(
                name: "LinkMasterCheck",
                table: "Centri",
                newName: "LinkRecensioniGoogle");
        }

        /// <summary>
        /// Each call undoes one rename from Up, so if a name changes in Up, the matching name here
        /// must change too.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.RenameColumn(
                name: "TestoIntroduttivoRecensioniGoogle",
                table: "Centri",
                newName: "TestoIntroduttivoLinkMasterCheck");

            migrationBuilder.RenameColumn(
                name: "LinkRecensioniGoogle",
                table: "Centri",
                newName: "LinkMasterCheck");
        }
    }
}
