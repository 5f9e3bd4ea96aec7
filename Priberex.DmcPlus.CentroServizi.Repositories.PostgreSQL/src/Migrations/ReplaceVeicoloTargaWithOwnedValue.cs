using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    public partial class ReplaceVeicoloTargaWithOwnedValue : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable here although the snapshot marks Valore as required.
            migrationBuilder.AddColumn<string>(
                name: "Targa_Valore",
                table: "Veicoli",
                nullable: true);

            // Stored plates are copied into the new column before the old one is dropped.
            migrationBuilder.Sql("UPDATE \"Veicoli\" SET \"Targa_Valore\" = \"Targa\";");

            migrationBuilder.DropColumn(
                name: "Targa",
                table: "Veicoli");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Restores a non-null column; plate values are carried back, missing ones become empty
            // strings.
            migrationBuilder.AddColumn<string>(
                name: "Targa",
                table: "Veicoli",
                type: "text",
                nullable: false,
                defaultValue: "");

            migrationBuilder.Sql("UPDATE \"Veicoli\" SET \"Targa\" = COALESCE(\"Targa_Valore\", '');");

            migrationBuilder.DropColumn(
                name: "Targa_Valore",
                table: "Veicoli");
        }
    }
}
