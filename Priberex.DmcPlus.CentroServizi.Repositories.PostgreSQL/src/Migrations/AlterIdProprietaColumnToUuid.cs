/*
 * Lets the uuid column IdProprieta of Veicoli hold NULL, matching the target model, where it is
 * the Value of an owned type stored in the same table. Down makes it NOT NULL again.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    public partial class AlterIdProprietaColumnToUuid : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AlterColumn<Guid>(
                name: "IdProprieta",
                table: "Veicoli",
                nullable: true,
                oldClrType: typeof(Guid),
                oldType: "uuid");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // PostgreSQL rejects this if any row already holds NULL in IdProprieta, because adding
            // NOT NULL checks the existing data.
            migrationBuilder.AlterColumn<Guid>(
                name: "IdProprieta",
                table: "Veicoli",
                type: "uuid",
                nullable: false,
                oldClrType: typeof(Guid),
                oldNullable: true);
        }
    }
}
