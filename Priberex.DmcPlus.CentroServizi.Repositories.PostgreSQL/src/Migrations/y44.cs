/*
 * Applies one schema step for CentroServiziDbContext on PostgreSQL through EF Core. Up adds a
 * required jsonb AccettazionePrivacy column to Clienti and creates the UtentiApi table, and Down
 * drops both again. BuildTargetModel records the model as it stands after Up: each entity with its
 * column types, its key, its indexes and the two cascading one-to-many relationships. The
 * migrations tooling calls Up or Down to move the database forward or back, and reads the target
 * model when it builds the next migration. The three methods share no state; each works only on
 * the builder passed to it.
 */
using System;
using System.Collections.Generic;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to CentroServiziDbContext, so the tooling
    /// applies it only to that context. The Migration id orders it among the other migrations and
    /// is written to the migrations history table once applied. A database that already lists this
    /// id is never migrated up again.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20200928083142_y44")]
    public class y44 : Migration
    {
        /// <summary>
        /// Both steps are independent: AddColumn touches only Clienti and CreateTable only the new
        /// UtentiApi, so their relative order does not matter here. jsonb_build_object() called
        /// with no arguments yields an empty JSON object. Every Clienti row that exists when the
        /// column is added therefore receives {} and satisfies the NOT NULL constraint without a
        /// separate data update.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The new column is declared non-nullable, so an absent acceptance is held as an empty
            // Maybe serialized into jsonb rather than as a SQL NULL; readers test the Maybe, not
            // the column, for absence.
            migrationBuilder.AddColumn<Maybe<InformativaPrivacy>>(
                name: "AccettazionePrivacy",
                table: "Clienti",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");

            // The Maybe-typed columns here (deletion data, reset token, centre, owner, last
            // access) are all stored as non-nullable jsonb, so "no value" is always an empty Maybe
            // inside the document and never a database NULL.
            migrationBuilder.CreateTable(
                name: "UtentiApi",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    Deleted = table.Column<bool>(nullable: false),
                    Version = table.Column<decimal>(nullable: false),
                    CreationDate = table.Column<ZonedDateTime>(nullable: false),
                    CreatedBy = table.Column<UserInfo>(type: "jsonb", nullable: false),
                    LastModifiedDate = table.Column<ZonedDateTime>(nullable: false),
                    LastModifiedBy = table.Column<UserInfo>(type: "jsonb", nullable: false),
                    DeletedDate = table.Column<Maybe<ZonedDateTime>>(type: "jsonb", nullable: false),
                    DeletedBy = table.Column<Maybe<UserInfo>>(type: "jsonb", nullable: false),
                    Email = table.Column<string>(nullable: false),
                    Denominazione = table.Column<string>(maxLength: 128, nullable: false),
                    Username = table.Column<string>(nullable: false),
                    ResetPasswordToken = table.Column<Maybe<ResetPasswordToken>>(type: "jsonb", nullable: false),
                    Password = table.Column<string>(nullable: false),
                    IdCentro = table.Column<Maybe<Identity>>(type: "jsonb", nullable: false),
                    IdProprieta = table.Column<Maybe<Identity>>(type: "jsonb", nullable: false),
                    Culture = table.Column<string>(nullable: false),
                    Abilitato = table.Column<bool>(nullable: false),
                    UltimoAccesso = table.Column<Maybe<LocalDateTime>>(type: "jsonb", nullable: false)
                },
                constraints: table =>
                {
                    // Id is the only key and no unique index is declared on Username or Email, so
                    // this table by itself does not stop two API users from sharing a login or an
                    // address.
                    table.PrimaryKey("PK_UtentiApi", x => x.Id);
                });
        }

        /// <summary>
        /// Down undoes Up in reverse order: the table created last is dropped first, then the added
        /// column. Dropping AccettazionePrivacy discards every recorded privacy acceptance, so a
        /// rollback cannot be re-applied without losing that data.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping UtentiApi removes all API users, their stored passwords and any pending
            // reset tokens.
            migrationBuilder.DropTable(
                name: "UtentiApi");

            // The table and column names must match the AddColumn call in Up exactly, or the drop
            // fails at run time. If this runs while the Cliente model still maps
            // AccettazionePrivacy, every query that selects that column from Clienti will fail
            // until the model is rolled back as well.
            migrationBuilder.DropColumn(
                name: "AccettazionePrivacy",
                table: "Clienti");
        }

        /// <summary>
        /// This snapshot must match the model as it stands after Up, because the tools compare it
        /// with the live model to generate the next migration. If it drifts, the next migration
        /// will try to add or drop columns that already match the database.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Identity-by-default is the provider-wide default for generated integer keys. Every
            // entity here keys on a Guid, so it applies to none of the tables in this model.
            // PostgreSQL truncates identifiers beyond 63 bytes, so key, index and constraint names
            // are kept within that limit.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // All aggregates share the same audit shape: creation and last-modified timestamps
            // stored as timestamp with time zone, the users who made the changes stored as jsonb,
            // a Deleted flag for soft deletion with its date and user held as jsonb Maybe values,
            // and a Version concurrency token.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
                {
                    // The snapshot records no value generation for Id, so neither EF nor the
                    // database creates the Guid. The domain code must assign Id before the row is
                    // inserted, and the same rule holds for every entity in this model.
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Declaring both the column type and HasMaxLength keeps the database limit and
                    // EF's metadata at 50 characters. A longer surname is not truncated:
                    // PostgreSQL raises an error when the value is saved.
                    b.Property<string>("Cognome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // The whole UserInfo value is serialized into one jsonb document. Finding rows
                    // by the creating user therefore needs jsonb operators in SQL rather than a
                    // plain column comparison.
                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // PostgreSQL timestamptz stores an instant, not the original zone. The zone
                    // part of the ZonedDateTime is therefore not kept by the column itself.
                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    // Deleted has no index on this table, so a query that filters out soft-deleted
                    // rows still reads through the table.
                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    // The schema does not tie DeletedBy and DeletedDate to the Deleted flag.
                    // Nothing stops Deleted from being true while both Maybes are empty, so
                    // keeping the three consistent is up to the domain.
                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Because the deletion time sits inside jsonb rather than in a timestamp
                    // column, SQL that filters or sorts by deletion time has to extract it from
                    // the document first.
                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdCentro is a required uuid, but no relationship to Centri is declared for
                    // it. Deleting or changing a centre is therefore neither blocked nor cascaded
                    // to its Addetti by the database.
                    b.Property<Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    // LastModifiedBy is required even on a row that was never changed after
                    // creation, so inserts must fill it along with CreatedBy.
                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // LastModifiedDate is not a concurrency token and no database default or
                    // trigger is configured for it. It changes only when the application sets it,
                    // and it plays no part in conflict detection.
                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Nome has the same 50-character limit as Cognome. Both are required, so an
                    // insert with either one null is rejected.
                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // Ruolo and Stato are capped at one character, so any code stored in them must
                    // be a single character; a longer value is rejected by the database.
                    b.Property<string>("Ruolo")
                        .IsRequired()
                        .HasColumnName("Ruolo")
                        .HasColumnType("character varying(1)")
                        .HasMaxLength(1);

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("character varying(1)")
                        .HasMaxLength(1);

                    // Version is compared on every update and delete, so a write made against a
                    // stale row affects zero rows and surfaces as a concurrency conflict instead
                    // of overwriting the newer data. numeric(20,0) is wide enough to hold any
                    // 64-bit unsigned counter, 0 to 18446744073709551615.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    // With no explicit name, the primary key constraint follows the PK_ plus table
                    // name convention, as in PK_UtentiApi created in Up.
                    b.HasKey("Id");

                    // The table name is the plural Addetti, not the class name Addetto. Renaming
                    // either the table or the mapping needs a new migration, or the snapshot and
                    // the database drift apart.
                    b.ToTable("Addetti");
                });

            // A centre has a required IdProprieta uuid that is not declared as a relationship, so
            // the database does not check that the owner row exists.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // CodiceCentro is required but has no unique index. Two centres with the same
                    // code are accepted by the database, so any uniqueness has to be checked by
                    // the application.
                    b.Property<string>("CodiceCentro")
                        .IsRequired()
                        .HasColumnName("CodiceCentro")
                        .HasColumnType("text");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Recapito is a required jsonb value and not a Maybe. Every centre must carry
                    // contact details when it is saved, and their inner fields are not checked by
                    // the schema.
                    b.Property<Recapito>("Recapito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Centri");
                });

            // Cliente is the table touched by Up. Besides the new privacy column it holds two
            // optional registries, external codes and a short Tipo code.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // This entry mirrors the column added in Up; both must keep the same jsonb
                    // type and the same required setting, or the next generated migration will try
                    // to alter the column.
                    b.Property<Maybe<InformativaPrivacy>>("AccettazionePrivacy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // AnagraficaB2B and AnagraficaB2C are separate optional documents. Nothing in
                    // the schema requires either of them, or only one of them, to be present for a
                    // given Tipo.
                    b.Property<Maybe<AnagraficaClienteB2B>>("AnagraficaB2B")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaClienteB2C>>("AnagraficaB2C")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // CodiceCrm and CodiceErp follow the same optional jsonb pattern on Clienti,
                    // SchedeDiLavoro and Veicoli. None of them has an index, so looking up a row
                    // by an external code cannot use an index.
                    b.Property<Maybe<CodiceEsterno>>("CodiceCrm")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<CodiceEsterno>>("CodiceErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdProprieta is a required uuid with no declared relationship or index.
                    // Listing the clients of one owner is therefore a scan filtered on this
                    // column.
                    b.Property<Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Tipo holds at most three characters. Veicoli.TipoCliente uses the same
                    // length, so the two should stay aligned if either one is widened.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("character varying(3)")
                        .HasMaxLength(3);

                    // EF puts the Version it last read into the WHERE clause of each UPDATE and
                    // DELETE. Nothing here makes the database change the value, so the application
                    // must set a new Version before saving, or later writers will not see that a
                    // change happened.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Clienti");
                });

            // IdCentro is neither unique nor indexed on ConfigurazioniCentro. The database
            // therefore allows more than one configuration row for the same centre.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneCentro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // NumeroGiorniFuturi and NumeroGiorniPassati are plain integers with no range
                    // check at the database level; any bounds on them have to be enforced by the
                    // domain.
                    b.Property<int>("NumeroGiorniFuturi")
                        .HasColumnType("integer");

                    b.Property<int>("NumeroGiorniPassati")
                        .HasColumnType("integer");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ConfigurazioniCentro");
                });

            // MarcaPneumatico carries only Nome and the audit fields, with no centre or owner id.
            // Its rows are not split by either in the schema.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MarcaPneumatico", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // The table is named MarchePneumatici, while the class is MarcaPneumatico;
                    // migrations use the table name.
                    b.ToTable("MarchePneumatici");
                });

            // A MasterCheck points to its work sheet through IdSchedaDiLavoro and owns its
            // controls through the Controlli relationship configured at the end of this method.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // ControlloPneumaticiInUso and ControlloPneumaticiSmontati are both required
                    // jsonb values of the same type. Each row must carry both documents, even if
                    // one of them is empty in the domain.
                    b.Property<ControlloPneumatici>("ControlloPneumaticiInUso")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ControlloPneumatici>("ControlloPneumaticiSmontati")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdSchedaDiLavoro is a plain uuid with no relationship or index. Deleting a
                    // work sheet leaves its MasterCheck rows in place, and finding the check for a
                    // sheet scans the table.
                    b.Property<Guid>("IdSchedaDiLavoro")
                        .HasColumnName("IdSchedaDiLavoro")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // Unlike most tables here, MasterCheck keeps the class name as its table name,
                    // so the plural rule is not applied everywhere.
                    b.ToTable("MasterCheck");
                });

            // ModelloControlloMasterCheck stores the positive and negative outcome models that
            // ControlloMasterCheck rows also store, with the same CLR types. Because no
            // relationship links the two tables, each control keeps its own copy of these
            // documents.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnName("Codice")
                        .HasColumnType("text");

                    // ControlloOpzionale has a counterpart in the Opzionale column of
                    // ControlliMasterCheck. The two values are stored separately, so a later
                    // change here does not reach controls that already exist.
                    b.Property<bool>("ControlloOpzionale")
                        .HasColumnType("boolean");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // EsitoNegativo and EsitoPositivo are both required, so every control model
                    // must define a negative and a positive outcome when it is saved.
                    b.Property<EsitoNegativoModelloControlloMasterCheck>("EsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ModelloValoreControlloMasterCheck>("EsitoPositivo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // Stato here is unbounded text, while Addetti and Ponti limit Stato to one
                    // character. The same state code could therefore fit in one table and be
                    // rejected in another.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("text");

                    // Testo allows up to 250 characters, five times the 50-character Nome; longer
                    // text causes a save error.
                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliControlloMasterCheck");
                });

            // A service model has a Codice, a price and an optional centre. An empty IdCentro
            // Maybe stores a row with no centre link.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloServizio", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Codice is required text with no unique index, so two service models can
                    // share a code at the database level.
                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnName("Codice")
                        .HasColumnType("text");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Descrizione is limited to 250 characters here and in PacchettiServizi, while
                    // Nome stays at 50.
                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    // IdCentro here is an optional jsonb Identity rather than a uuid column, so no
                    // index or foreign key can point at it. The same pattern is used in
                    // PacchettiServizi, TemplateMasterCheck and UtentiApi.
                    b.Property<Maybe<Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // Unbounded numeric keeps the full decimal precision of the price, with no
                    // fixed scale and no rounding applied by the column.
                    b.Property<decimal>("PrezzoUnitario")
                        .HasColumnName("PrezzoUnitario")
                        .HasColumnType("numeric");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliServizio");
                });

            // A service package lists its services in the Servizi jsonb array and has the same
            // optional centre link as ModelloServizio.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.PacchettoServizi", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // As with ModelliServizio, Codice is required but not unique in the schema.
                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnName("Codice")
                        .HasColumnType("text");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    b.Property<Maybe<Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // The service references are stored as a jsonb array of identities inside the
                    // row, so the database cannot check that the referenced services exist.
                    b.Property<IReadOnlyCollection<Identity>>("Servizi")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("PacchettiServizi");
                });

            // A Ponte belongs to exactly one centre through the required IdCentro uuid. Its Stato
            // is limited to one character, as on Addetti.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Ponte", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("character varying(1)")
                        .HasMaxLength(1);

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Ponti");
                });

            // Proprieta keeps the Italian identity fields of an owner as unbounded text. The table
            // name is the same in singular and plural.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<string>("CodiceProprieta")
                        .IsRequired()
                        .HasColumnName("CodiceProprieta")
                        .HasColumnType("text");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // PartitaIva is required text with no length limit and no unique index. The
                    // database neither checks its format nor stops two owners from sharing a
                    // number.
                    b.Property<string>("PartitaIva")
                        .IsRequired()
                        .HasColumnName("PartitaIva")
                        .HasColumnType("text");

                    // RagioneSociale is required text with no length limit. Among the owner's
                    // fields only the audit and jsonb columns have fixed types.
                    b.Property<string>("RagioneSociale")
                        .IsRequired()
                        .HasColumnName("RagioneSociale")
                        .HasColumnType("text");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Proprieta");
                });

            // A work sheet must name a centre and a client through required uuids, while the
            // vehicle link IdVeicolo is an optional jsonb Identity. A sheet can therefore be
            // stored before any vehicle is attached.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Appuntamento, Commento and InformazioniVeicolo are optional documents inside
                    // the row. An empty Maybe for any of them does not affect the required
                    // columns.
                    b.Property<Maybe<Appuntamento>>("Appuntamento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<CodiceEsterno>>("CodiceCrm")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<CodiceEsterno>>("CodiceErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdCentro and IdCliente have no declared relationships or indexes, so the
                    // database checks neither the centre nor the client.
                    b.Property<Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<Guid>("IdCliente")
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid");

                    // Because IdVeicolo is jsonb, no foreign key or index can target it. Finding
                    // the sheets of one vehicle needs a jsonb query over the whole table.
                    b.Property<Maybe<Identity>>("IdVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<IspezioneVeicolo>>("InformazioniVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // Lavori rows point to this table through SchedaDiLavoroId and are removed
                    // with a sheet only when its row is hard-deleted.
                    b.ToTable("SchedeDiLavoro");
                });

            // TemplateMasterCheck embeds its controls in the Controlli document. These are not
            // rows of ModelliControlloMasterCheck, so changing a control model does not update
            // templates that already hold a copy.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Codice is required text without a unique index, like the other Codice
                    // columns in this model.
                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnName("Codice")
                        .HasColumnType("text");

                    // The controls are embedded as a jsonb collection in the template row, not in
                    // a child table, so they are always loaded and saved together with the
                    // template.
                    b.Property<IReadOnlyCollection<ModelloControlloTemplateMasterCheck>>("Controlli")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // Stato is unbounded text here, as on ModelliControlloMasterCheck.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("text");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("TemplateMasterCheck");
                });

            // TemplateModelliServizi ties its template to a centre with a required uuid IdCentro.
            // This differs from the optional jsonb IdCentro on ModelliServizio, PacchettiServizi
            // and TemplateMasterCheck, so a service template always has a centre.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateModelliServizi", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // The service models of a template are embedded as a jsonb collection. The
                    // collection must be present, but the schema does not limit its size or check
                    // its entries.
                    b.Property<IReadOnlyCollection<ModelloServizioTemplateModelliServizi>>("ModelliServizi")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // This table has the same name as the class, as MasterCheck and
                    // TemplateMasterCheck do.
                    b.ToTable("TemplateModelliServizi");
                });

            // An API user may be linked to a centre, to an owner, to both or to neither, since
            // both links are independent optional values.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.UtenteApi", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Abilitato is a plain boolean with no default in the snapshot, so every
                    // insert must supply it explicitly.
                    b.Property<bool>("Abilitato")
                        .HasColumnType("boolean");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    // Culture is required text with no length or format check. Any string is
                    // accepted, and reading it as a culture name is up to the application.
                    b.Property<string>("Culture")
                        .IsRequired()
                        .HasColumnName("Culture")
                        .HasColumnType("text");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The 128-character limit matches maxLength: 128 in Up; the text columns in
                    // this entity have no length limit.
                    b.Property<string>("Denominazione")
                        .IsRequired()
                        .HasColumnType("character varying(128)")
                        .HasMaxLength(128);

                    // Email, like Username, is stored as unbounded text. No unique index exists on
                    // either column, so duplicates are only kept out if the application checks for
                    // them.
                    b.Property<string>("Email")
                        .IsRequired()
                        .HasColumnName("Email")
                        .HasColumnType("text");

                    b.Property<Maybe<Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Identity>>("IdProprieta")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Password is held as text with no length limit, so whatever encoded form the
                    // application stores fits without a schema change.
                    b.Property<string>("Password")
                        .IsRequired()
                        .HasColumnName("Password")
                        .HasColumnType("text");

                    // ResetPasswordToken is a required jsonb Maybe. An empty Maybe means no token,
                    // and a token is stored as a value inside this row rather than in a separate
                    // table.
                    b.Property<Maybe<ResetPasswordToken>>("ResetPasswordToken")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // UltimoAccesso is a LocalDateTime, which carries no zone or offset, unlike
                    // the audit timestamps that are stored with a time zone.
                    b.Property<Maybe<LocalDateTime>>("UltimoAccesso")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Username is required, but PostgreSQL compares text case-sensitively. Lookups
                    // that should ignore case have to normalize the value themselves.
                    b.Property<string>("Username")
                        .IsRequired()
                        .HasColumnName("Username")
                        .HasColumnType("text");

                    // Version on UtentiApi works like the other Version columns: updates made
                    // against a stale read affect zero rows, and EF reports a concurrency
                    // conflict.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("UtentiApi");
                });

            // A vehicle carries required uuid links to a client and to an owner, and optional
            // driver and manager registries as jsonb.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Maybe<CodiceEsterno>>("CodiceCrm")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<CodiceEsterno>>("CodiceErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Driver and Gestore are independent optional documents, so a vehicle may have
                    // either, both or neither.
                    b.Property<Maybe<AnagraficaPersona>>("Driver")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaGestore>>("Gestore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdCliente and IdProprieta have no declared relationships, so the database
                    // accepts ids that match no Clienti or Proprieta row.
                    b.Property<Guid>("IdCliente")
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Targa is required text with no unique index. Two vehicle rows can hold the
                    // same plate, and plate lookups are not served by an index.
                    b.Property<string>("Targa")
                        .IsRequired()
                        .HasColumnName("Targa")
                        .HasColumnType("text");

                    // TipoCliente is stored on the vehicle itself and is not read from the linked
                    // Cliente row. The database does not keep it equal to Clienti.Tipo for the
                    // same IdCliente.
                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasColumnName("TipoCliente")
                        .HasColumnType("character varying(3)")
                        .HasMaxLength(3);

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // Veicoli has no index apart from its primary key, so searches by IdCliente,
                    // IdProprieta or Targa read the whole table.
                    b.ToTable("Veicoli");
                });

            // ControlloMasterCheck and Lavoro are owned child entities stored in their own tables.
            // Each has a shadow foreign key to its parent and an index on that key, which speeds
            // up loading the children of one parent.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Esito is optional while the two model outcomes are required, so a control
                    // row can be stored before any outcome is recorded in it.
                    b.Property<Maybe<EsitoControlloMasterCheck>>("Esito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // MasterCheckId is the column the relationship at the end of this method uses
                    // as its foreign key. It has no HasColumnName, so its column takes the
                    // property name.
                    b.Property<Guid>("MasterCheckId")
                        .HasColumnType("uuid");

                    // ModelloEsitoNegativo and ModelloEsitoPositivo use the same types as
                    // EsitoNegativo and EsitoPositivo on ModelliControlloMasterCheck. They are
                    // stored here as copies and do not refer to that table.
                    b.Property<EsitoNegativoModelloControlloMasterCheck>("ModelloEsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ModelloValoreControlloMasterCheck>("ModelloEsitoPositivo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Opzionale")
                        .HasColumnType("boolean");

                    b.HasKey("Id");

                    // The index name follows the IX_ plus table plus column convention,
                    // IX_ControlliMasterCheck_MasterCheckId. It serves the lookup of one check's
                    // controls and the cascade delete from MasterCheck.
                    b.HasIndex("MasterCheckId");

                    b.ToTable("ControlliMasterCheck");
                });

            // A Lavoro is one line of a work sheet, with a quantity, a unit price and optional
            // links to a service model and to an assigned employee.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Maybe<CodiceEsterno>>("CodiceEsterno")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdAddettoAssegnato and IdModelloServizio are jsonb Identities. The database
                    // cannot check that the employee or the service model exists, and deleting
                    // either leaves the line unchanged.
                    b.Property<Maybe<Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Identity>>("IdModelloServizio")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // Origine and Tipo are unbounded text, unlike the three-character Tipo on
                    // Clienti, so their allowed values are enforced only outside the schema.
                    b.Property<string>("Origine")
                        .IsRequired()
                        .HasColumnName("Origine")
                        .HasColumnType("text");

                    // No line total is stored; it has to be derived from these two columns when
                    // needed. For example, Quantita 2.5 and PrezzoUnitario 40.00 give 100.000, and
                    // because both columns are unbounded numeric no rounding is applied on either
                    // side.
                    b.Property<decimal>("PrezzoUnitario")
                        .HasColumnName("PrezzoUnitario")
                        .HasColumnType("numeric");

                    b.Property<decimal>("Quantita")
                        .HasColumnName("Quantita")
                        .HasColumnType("numeric");

                    // SchedaDiLavoroId is the foreign key used by the relationship at the end of
                    // this method. It is required, so every line must belong to a sheet when it is
                    // inserted.
                    b.Property<Guid>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("text");

                    b.HasKey("Id");

                    // The index on SchedaDiLavoroId lets EF load the lines of one work sheet and
                    // lets the cascade delete from SchedeDiLavoro find those lines without a full
                    // scan.
                    b.HasIndex("SchedaDiLavoroId");

                    // The plural Lavori is also the navigation name used on SchedaDiLavoro in the
                    // relationship below, so the table and the navigation share one name.
                    b.ToTable("Lavori");
                });

            // Relationships are configured after all entities are declared, because both ends must
            // already exist in the model when the relationship is built.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    // The cascade means that hard-deleting a MasterCheck row removes all of its
                    // controls. A soft delete through the Deleted flag leaves them untouched.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                        .WithMany("Controlli")
                        .HasForeignKey("MasterCheckId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The cascade means that hard-deleting a SchedaDiLavoro row removes all of its Lavori.
            // Because the key is required, a Lavoro cannot exist without a parent work sheet.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    // Passing null as the second argument means Lavoro has no navigation back to
                    // its work sheet. The lines are reached only from SchedaDiLavoro through the
                    // Lavori collection.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("Lavori")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
    }
}
