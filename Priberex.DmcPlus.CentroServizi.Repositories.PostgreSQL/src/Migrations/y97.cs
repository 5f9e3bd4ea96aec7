/*
 * Reshapes the LavoriAddizionali table. Up drops the CategoriaErp and CodiceArticolo columns and
 * the GIN index on CodiceArticolo, widens Descrizione from 50 to 100 characters, and adds a
 * required uuid column, IdProblemaRilevato. Down undoes these steps in reverse order. EF Core runs
 * Up when applying this migration and Down when rolling it back.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    public partial class y97 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The index covers CodiceArticolo, so it is dropped before that column is.
            migrationBuilder.DropIndex(
                name: "IX_LavoriAddizionali_CodiceArticolo",
                table: "LavoriAddizionali");

            migrationBuilder.DropColumn(
                name: "CategoriaErp",
                table: "LavoriAddizionali");

            migrationBuilder.DropColumn(
                name: "CodiceArticolo",
                table: "LavoriAddizionali");

            migrationBuilder.AlterColumn<string>(
                name: "Descrizione",
                table: "LavoriAddizionali",
                type: "character varying(100)",
                maxLength: 100,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "character varying(50)",
                oldMaxLength: 50);

            // The column is non-nullable, so existing rows receive the supplied default value.
            migrationBuilder.AddColumn<Guid>(
                name: "IdProblemaRilevato",
                table: "LavoriAddizionali",
                type: "uuid",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "IdProblemaRilevato",
                table: "LavoriAddizionali");

            // PostgreSQL rejects this change if any stored Descrizione is longer than 50
            // characters.
            migrationBuilder.AlterColumn<string>(
                name: "Descrizione",
                table: "LavoriAddizionali",
                type: "character varying(50)",
                maxLength: 50,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "character varying(100)",
                oldMaxLength: 100);

            // The dropped data is not restored. Re-added columns start as an empty JSON object so
            // that the NOT NULL constraint holds.
            migrationBuilder.AddColumn<Priberex.DddInfrastructure.Core.Maybe<string>>(
                name: "CategoriaErp",
                table: "LavoriAddizionali",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");

            migrationBuilder.AddColumn<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>(
                name: "CodiceArticolo",
                table: "LavoriAddizionali",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");

            // The index is created after CodiceArticolo exists again.
            migrationBuilder.CreateIndex(
                name: "IX_LavoriAddizionali_CodiceArticolo",
                table: "LavoriAddizionali",
                column: "CodiceArticolo")
                .Annotation("Npgsql:IndexMethod", "gin");
        }
    }
}
