/*
 * Lets the text column TipoCliente of Veicoli hold NULL, as in the target model, where it stores
 * the Codice of an owned value object in the same table. Down makes it NOT NULL again.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    public partial class AlterTipoClienteColumnToText : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AlterColumn<string>(
                name: "TipoCliente",
                table: "Veicoli",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "text");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Fails if any row already has a NULL TipoCliente, since PostgreSQL checks the
            // existing rows when adding NOT NULL. The column type stays text in both directions.
            migrationBuilder.AlterColumn<string>(
                name: "TipoCliente",
                table: "Veicoli",
                type: "text",
                nullable: false,
                oldClrType: typeof(string),
                oldNullable: true);
        }
    }
}
