/*
 * Adds an SMS notification settings column, holding a list stored as PostgreSQL jsonb, to the
 * ConfigurazioniSistema table, and removes it again on rollback.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(CentroServiziDbContext))]
    [Migration("20220428090500_y133")]
    public partial class y133 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The jsonb_build_array() default gives existing rows an empty JSON array, so the
            // column can be NOT NULL without a separate backfill.
            migrationBuilder.AddColumn<System.Collections.Immutable.ImmutableList<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ConfigurazioneSistemaNotificaSms>>(name: "ConfigurazioniNotificheSms", table: "ConfigurazioniSistema", type: "jsonb", nullable: false, defaultValueSql: "jsonb_build_array()");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back deletes any SMS notification settings saved in this column.
            migrationBuilder.DropColumn(name: "ConfigurazioniNotificheSms", table: "ConfigurazioniSistema");
        }
    }
}
