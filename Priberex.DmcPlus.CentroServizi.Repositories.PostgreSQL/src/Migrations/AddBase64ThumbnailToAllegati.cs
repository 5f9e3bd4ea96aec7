/*
 * Adds a nullable text column Base64Thumbnail to the Allegati table when applied, and drops it
 * when reverted; Up and Down must name the same table and column.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20220517124909_y143")]
    public partial class AddBase64ThumbnailToAllegati : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows need no value.
            migrationBuilder.AddColumn<string>(
                name: "Base64Thumbnail",
                table: "Allegati",
                type: "text",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping discards any stored thumbnail data.
            migrationBuilder.DropColumn(
                name: "Base64Thumbnail",
                table: "Allegati");
        }
    }
}
