/*
 * Schema migration for CentroServiziDbContext that extends the ConfigurazioniCentro table with two
 * boolean settings. Up adds both columns as non-nullable booleans with a false default. Down drops
 * the same two columns, so rolling back restores the previous table shape.
 */
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Npgsql.EntityFrameworkCore.PostgreSQL.Migrations;
using NodaTime;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20241022104727_y166")]
    public partial class y166 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so defaultValue false fills every existing row and the
            // ALTER succeeds on a populated table.
            migrationBuilder.AddColumn<bool>(
                                             name: "ApriMasterCheckDopoSpostamentoInVeicoliDaFare"
                                           , table: "ConfigurazioniCentro"
                                           , type: "boolean"
                                           , nullable: false
                                           , defaultValue: false
                                            );

            // Built the same way as the first column, so existing configurations start with this
            // option off.
            migrationBuilder.AddColumn<bool>(
                                             name: "MostraOpzioneNelMasterCheckPerSpostamentoVeicoliInSvolgimento"
                                           , table: "ConfigurazioniCentro"
                                           , type: "boolean"
                                           , nullable: false
                                           , defaultValue: false
                                            );
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down reverses Up by removing the columns, and any values stored in them are lost on
            // rollback.
            migrationBuilder.DropColumn(name: "ApriMasterCheckDopoSpostamentoInVeicoliDaFare"
                                      , table: "ConfigurazioniCentro"
                                       );

            // Once this second column is dropped, the table matches its shape before this
            // migration.
            migrationBuilder.DropColumn(name: "MostraOpzioneNelMasterCheckPerSpostamentoVeicoliInSvolgimento"
                                      , table: "ConfigurazioniCentro"
                                       );
        }
    }
}
