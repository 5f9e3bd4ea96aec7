using Microsoft.EntityFrameworkCore.Migrations;
using NodaTime;
using Microsoft.EntityFrameworkCore;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    public partial class p59 : Migration
    {
        /// <summary>
        /// Adds CrmVersion and ErpVersion to Veicoli, SchedeDiLavoro and Clienti as non-null jsonb
        /// holding a Maybe&lt;string&gt;, matching the Designer model where absence is a serialized
        /// empty Maybe rather than SQL null. Rows that already exist get an empty Maybe from the
        /// default.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Versione Obbligatoria per CRM
            migrationBuilder.AddColumn<Maybe<string>>(
                name: "CrmVersion",
                table: "Veicoli",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");

            // Versione Obbligatoria per ERP
            migrationBuilder.AddColumn<Maybe<string>>(
                name: "ErpVersion",
                table: "Veicoli",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");

            // Versione Obbligatoria per CRM
            migrationBuilder.AddColumn<Maybe<string>>(
                name: "CrmVersion",
                table: "SchedeDiLavoro",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");

            // Versione Obbligatoria per ERP
            migrationBuilder.AddColumn<Maybe<string>>(
                name: "ErpVersion",
                table: "SchedeDiLavoro",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");

            // Versione Obbligatoria per CRM
            migrationBuilder.AddColumn<Maybe<string>>(
                name: "CrmVersion",
                table: "Clienti",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");

            // Versione Obbligatoria per ERP
            migrationBuilder.AddColumn<Maybe<string>>(
                name: "ErpVersion",
                table: "Clienti",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");
        }

        /// <summary>
        /// Rollback drops the six columns added by Up, so any CRM and ERP version data stored in
        /// them is lost.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Each drop names both column and table, because the same two column names exist on
            // three tables.
            migrationBuilder.DropColumn(
                name: "CrmVersion",
                table: "Veicoli");

            migrationBuilder.DropColumn(
                name: "ErpVersion",
                table: "Veicoli");

            migrationBuilder.DropColumn(
                name: "CrmVersion",
                table: "SchedeDiLavoro");

            migrationBuilder.DropColumn(
                name: "ErpVersion",
                table: "SchedeDiLavoro");

            migrationBuilder.DropColumn(
                name: "CrmVersion",
                table: "Clienti");

            migrationBuilder.DropColumn(
                name: "ErpVersion",
                table: "Clienti");
        }
    }
}
