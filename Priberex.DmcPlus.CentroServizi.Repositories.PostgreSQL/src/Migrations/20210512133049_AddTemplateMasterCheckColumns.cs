/*
 * An Entity Framework Core migration for the PostgreSQL schema: Up adds a non-nullable boolean
 * column to TemplateMasterCheck and a non-nullable uuid column to ConfigurazioniSistema, and Down
 * drops both.
 */
using System;
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20210512133049_y124")]
    public partial class AddTemplateMasterCheckColumns : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is non-nullable, rows that already exist are filled with false
            // when it is added.
            migrationBuilder.AddColumn<bool>(
                name: "Riservato",
                table: "TemplateMasterCheck",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            // Existing rows receive the given default Guid, since a non-nullable column needs a
            // value in every row.
            migrationBuilder.AddColumn<Guid>(
                name: "IdTemplateMasterCheckVersioneLight",
                table: "ConfigurazioniSistema",
                type: "uuid",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping discards any values stored in these columns, and running Up again restores
            // only the defaults.
            migrationBuilder.DropColumn(
                name: "Riservato",
                table: "TemplateMasterCheck");

            migrationBuilder.DropColumn(
                name: "IdTemplateMasterCheckVersioneLight",
                table: "ConfigurazioniSistema");
        }
    }
}
