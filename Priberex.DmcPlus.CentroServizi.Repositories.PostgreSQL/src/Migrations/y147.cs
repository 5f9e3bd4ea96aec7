/*
 * Reshapes the Faqs table: Up replaces the text column Link with a required date column Data and a
 * required jsonb column Links, and Down reverses this.
 */
using System.Collections.Immutable;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using NodaTime;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20220526093443_y147")]
    public partial class y147 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping Link discards its stored values, since nothing here copies them into Links.
            migrationBuilder.DropColumn(
                name: "Link",
                table: "Faqs");

            // The column is non-null, so existing rows receive LocalDate(1, 1, 1).
            migrationBuilder.AddColumn<LocalDate>(
                name: "Data",
                table: "Faqs",
                type: "date",
                nullable: false,
                defaultValue: new LocalDate(1, 1, 1));

            // The SQL default gives existing rows an empty JSON array, so the non-null constraint
            // holds.
            migrationBuilder.AddColumn<ImmutableList<Link>>(
                name: "Links",
                table: "Faqs",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "'[]'::jsonb");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "Data",
                table: "Faqs");

            migrationBuilder.DropColumn(
                name: "Links",
                table: "Faqs");

            // Restored Link values are empty strings, and Data and Links values are lost.
            migrationBuilder.AddColumn<string>(
                name: "Link",
                table: "Faqs",
                type: "text",
                nullable: false,
                defaultValue: "");
        }
    }
}
