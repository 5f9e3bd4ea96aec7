/*
 * An Entity Framework Core migration that adds a non-null jsonb column for an optional identity to
 * the Clienti table, and removes it again on rollback.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Priberex.DddInfrastructure.Core;
using NodaTime;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20220405140241_y132")]
    public partial class y132 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is NOT NULL, so the default jsonb_build_object() is needed to give every
            // existing row an empty JSON object instead of failing.
            migrationBuilder.AddColumn<Maybe<Identity>>(
                name: "IdTemplateMasterCheckPredefinito",
                table: "Clienti",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses Up, and any values stored in the column are lost.
            migrationBuilder.DropColumn(
                name: "IdTemplateMasterCheckPredefinito",
                table: "Clienti");
        }
    }
}
