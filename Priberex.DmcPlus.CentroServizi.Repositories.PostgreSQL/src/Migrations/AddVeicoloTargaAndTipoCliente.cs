/*
 * Adds two required text columns, Targa and TipoCliente, to the Veicoli table, and removes them on
 * rollback. Rows that already exist get an empty string in both columns.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    public partial class AddVeicoloTargaAndTipoCliente : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Without the default value, adding a non-null column fails on a table that already
            // holds rows.
            migrationBuilder.AddColumn<string>(
                name: "Targa",
                table: "Veicoli",
                nullable: false,
                defaultValue: "");

            migrationBuilder.AddColumn<string>(
                name: "TipoCliente",
                table: "Veicoli",
                nullable: false,
                defaultValue: "");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping discards any plate values stored since Up ran.
            migrationBuilder.DropColumn(
                name: "Targa",
                table: "Veicoli");

            migrationBuilder.DropColumn(
                name: "TipoCliente",
                table: "Veicoli");
        }
    }
}
