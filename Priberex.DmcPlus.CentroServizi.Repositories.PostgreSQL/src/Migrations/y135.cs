/*
 * Adds a required jsonb column to the SchedeDiLavoro table that holds a list of SMS notification
 * configurations, and drops it again when the migration is rolled back.
 */
using System.Collections.Immutable;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20220429095044_y135")]
    public partial class y135 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The database default JSONB_BUILD_ARRAY() fills existing rows with an empty JSON
            // array, so the non-null column can be added without backfilling them.
            migrationBuilder.AddColumn<ImmutableList<ConfigurazioneNotificaSms>>(
                name: "ConfigurazioniNotificheSms",
                table: "SchedeDiLavoro",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "JSONB_BUILD_ARRAY()");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back permanently discards any SMS configurations stored in this column.
            migrationBuilder.DropColumn(
                name: "ConfigurazioniNotificheSms",
                table: "SchedeDiLavoro");
        }
    }
}
