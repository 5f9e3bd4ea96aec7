/*
 * Adds a JSON column IdLavoro to the PneumaticiSmontati table and removes it again on rollback.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    public partial class y88 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is NOT NULL, so existing rows need a value; the SQL default fills each of
            // them with an empty JSON object.
            migrationBuilder.AddColumn<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>(
                name : "IdLavoro",
                table: "PneumaticiSmontati",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");
        }
        
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Undoes Up, and any values stored in IdLavoro are lost.
            migrationBuilder.DropColumn(
                name: "IdLavoro",
                table: "PneumaticiSmontati");
        }
    }
}
