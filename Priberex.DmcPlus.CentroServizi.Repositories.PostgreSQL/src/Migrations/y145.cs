/*
 * Removes the Base64 and Base64Thumbnail columns from the Allegati table, and Down adds them back
 * as text columns.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations;

/// <inheritdoc />
[DbContext(typeof(CentroServiziDbContext))]
[Migration("20220518081734_y145")]
public partial class y145 : Microsoft.EntityFrameworkCore.Migrations.Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Dropping discards the stored values, and rolling back recreates the columns without that
        // content.
        migrationBuilder.DropColumn(
            name: "Base64",
            table: "Allegati");

        migrationBuilder.DropColumn(
            name: "Base64Thumbnail",
            table: "Allegati");
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // The column is non-nullable, so existing rows need a default when it is added.
        migrationBuilder.AddColumn<string>(
            name: "Base64",
            table: "Allegati",
            type: "text",
            nullable: false,
            defaultValue: "");

        // Nullable, so existing rows get null and no default is needed.
        migrationBuilder.AddColumn<string>(
            name: "Base64Thumbnail",
            table: "Allegati",
            type: "text",
            nullable: true);
    }
}
