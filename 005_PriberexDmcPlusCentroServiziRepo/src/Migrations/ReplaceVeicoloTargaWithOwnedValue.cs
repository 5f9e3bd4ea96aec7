using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    public partial class ReplaceVeicoloTargaWithOwnedValue : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping before adding discards every stored plate; the new column starts empty for
            // all rows.
            migrationBuilder.DropColumn(
                name: "Targa",
                table: "Veicoli");

            // Nullable here although the snapshot marks Valore as required, so rows left from the
            // drop hold null.
            migrationBuilder.AddColumn<string>(
                name: "Targa_Valore",
                table: "Veicoli",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "Targa_Valore",
                table: "Veicoli");

            // Restores a non-null column filled with empty strings; plate values are not carried
            // back.
            migrationBuilder.AddColumn<string>(
                name: "Targa",
                table: "Veicoli",
                type: "text",
                nullable: false,
                defaultValue: "");
        }
    }
}
