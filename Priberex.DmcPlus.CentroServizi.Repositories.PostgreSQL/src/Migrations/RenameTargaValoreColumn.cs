/*
 * Renames the Veicoli column Targa_Valore to Targa, and renames it back on rollback. Unlike
 * dropping and re-adding the column, a rename keeps the stored values.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    public partial class RenameTargaValoreColumn : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // This fails if Targa_Valore is absent or Targa already exists.
            migrationBuilder.RenameColumn(
                name: "Targa_Valore",
                table: "Veicoli",
                newName: "Targa");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.RenameColumn(
                name: "Targa",
                table: "Veicoli",
                newName: "Targa_Valore");
        }
    }
}
