/*
 * An Entity Framework Core migration for PostgreSQL whose Up step creates the Utenti table, with
 * Id as its primary key. Plain values map to native column types, Instant values map to timestamp
 * with time zone, and the list, Maybe and UserInfo values are stored as jsonb.
 */
using System.Collections.Immutable;
using Priberex.DddInfrastructure.Core;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using NodaTime;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))][Microsoft.EntityFrameworkCore.Migrations.Migration("20220630143149_y152")]
    public partial class CentroServiziSchemaUpdate : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <inheritdoc />
        protected override void Up(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Every column is declared non-nullable, so Maybe values are never SQL NULL; any
            // absent value is recorded inside the jsonb document instead. CodiceFiscale is limited
            // to 128 characters, and PuntiPartenza is numeric(20,0), which holds up to 20 integer
            // digits with no fraction, so PostgreSQL stores an input of 12.7 as 13.
            migrationBuilder.CreateTable(
                name: "Utenti",
                columns: table => new
                {
                    Id = table.Column<System.Guid>(type: "uuid", nullable: false),
                    CodiceFiscale = table.Column<string>(type: "character varying(128)", maxLength: 128, nullable: false),
                    Cognome = table.Column<string>(type: "text", nullable: false),
                    Nome = table.Column<string>(type: "text", nullable: false),
                    Email = table.Column<string>(type: "text", nullable: false),
                    LuogoNascita = table.Column<ImmutableList<Priberex.DddInfrastructure.Core.Identity>>(type: "jsonb", nullable: false),
                    LuogoNascitaEsteroText = table.Column<string>(type: "text", nullable: false),
                    SessoMaschile = table.Column<bool>(type: "boolean", nullable: false),
                    DataUltimoLogin = table.Column<Maybe<Instant>>(type: "jsonb", nullable: false),
                    Bloccato = table.Column<bool>(type: "boolean", nullable: false),
                    PuntiPartenza = table.Column<decimal>(type: "numeric(20,0)", nullable: false),
                    DataInserimento = table.Column<Instant>(type: "timestamp with time zone", nullable: false),
                    UserInfoInserimento = table.Column<UserInfo>(type: "jsonb", nullable: false),
                    DataUltimaModifica = table.Column<Instant>(type: "timestamp with time zone", nullable: false),
                    UserInfoUltimaModifica = table.Column<UserInfo>(type: "jsonb", nullable: false),
                    UserInfoUltimoAccesso = table.Column<Maybe<Instant>>(type: "jsonb", nullable: false),
                    PuntiAmazon = table.Column<Maybe<UserInfo>>(type: "jsonb", nullable: false)
                },
                constraints: table =>
                {
                    // The constraint named PK_Utenti on the uuid Id column makes Id unique and
                    // required, so inserting a row with an Id that already exists fails.
                    table.PrimaryKey("PK_Utenti", x => x.Id);
                });
        }
    }
}
