/*
 * Schema migration for the CentroServizi database on PostgreSQL, run through EF Core with the
 * Npgsql provider and NodaTime types. Up adds two required jsonb columns of type
 * ControlloPneumatici to MasterCheck and creates the MarchePneumatici table, and Down removes all
 * three again. BuildTargetModel describes the full model expected once the migration is applied.
 * That includes the audit and Version columns that every aggregate carries and the two
 * parent-child relationships between tables. EF Core runs Up or Down when migrating and records
 * the migration ID in its history table. The model description is read as metadata and changes no
 * schema by itself.
 */
using System;
using System.Collections.Generic;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// Binds this migration to CentroServiziDbContext so the EF Core tools apply it for that
    /// context only. The Migration attribute supplies the ID that EF Core sorts migrations by and
    /// writes to its history table once Up succeeds. Changing the ID would make an already migrated
    /// database see this as a new, unapplied migration and try to run Up again.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20200904103442_43")]
    public class AddPneumaticiChecks : Migration
    {
        /// <summary>
        /// Applies the schema change when the database is migrated forward past this migration. The
        /// operations are only collected on migrationBuilder and turned into PostgreSQL DDL by the
        /// Npgsql provider, so no row data is read or written here.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Adds the first ControlloPneumatici column to MasterCheck. The whole value is
            // serialised into one jsonb document per row. The column is NOT NULL and no default
            // value is given, so every row written afterwards must carry a value for it.
            migrationBuilder.AddColumn<ControlloPneumatici>(
                name: "ControlloPneumaticiInUso",
                table: "MasterCheck",
                type: "jsonb",
                nullable: false);

            // Second column of the same type and constraints. The two columns are independent, so
            // each can be read or replaced without touching the other, and Down drops both.
            migrationBuilder.AddColumn<ControlloPneumatici>(
                name: "ControlloPneumaticiSmontati",
                table: "MasterCheck",
                type: "jsonb",
                nullable: false);

            // Creates the table behind the MarcaPneumatico aggregate, with the same audit columns
            // as the other aggregates but no IdCentro or other reference column. Columns given
            // without an explicit type take the Npgsql mapping for their CLR type. Nome with
            // maxLength 50 becomes character varying(50), as the target model below also records.
            migrationBuilder.CreateTable(
                name: "MarchePneumatici",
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
                    Nome = table.Column<string>(maxLength: 50, nullable: false)
                },
                constraints: table =>
                {
                    // The primary key is the Guid Id alone. The table gets no database default for
                    // it, so the Id arrives from the inserting side with each new row.
                    table.PrimaryKey("PK_MarchePneumatici", x => x.Id);
                });
        }

        /// <summary>
        /// Reverts Up. Dropping MarchePneumatici and the two MasterCheck columns discards every
        /// value stored in them, and running Up again afterwards does not bring that data back.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The table goes first. No relationship in the target model points at
            // MarchePneumatici, so its order relative to the column drops does not matter.
            migrationBuilder.DropTable(
                name: "MarchePneumatici");

            // Each ControlloPneumatici column is dropped in its own operation, matching the two
            // separate AddColumn calls in Up.
            migrationBuilder.DropColumn(
                name: "ControlloPneumaticiInUso",
                table: "MasterCheck");

            // After this drop MasterCheck has the columns it had before Up ran.
            migrationBuilder.DropColumn(
                name: "ControlloPneumaticiSmontati",
                table: "MasterCheck");
        }

        /// <summary>
        /// Describes the complete EF Core model as it stands once this migration has been applied,
        /// including entities the migration does not touch. EF Core reads it as metadata about the
        /// model at this point in the migration history. It issues no SQL, so editing it alters no
        /// table.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Model-wide annotations: the Npgsql identity-column value generation strategy, the EF
            // Core version that built this model, and the PostgreSQL limit of 63 bytes per
            // identifier. EF Core shortens generated names such as key and index names past that
            // limit. Every key in this model is a Guid, while the identity strategy is meant for
            // integer keys.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Addetto maps to Addetti. This block shows the audit set every aggregate below
            // repeats: CreatedBy and LastModifiedBy as jsonb UserInfo, CreationDate and
            // LastModifiedDate as timestamps, a Deleted flag with optional DeletedDate and
            // DeletedBy, and a Version concurrency token.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
                {
                    // Id is the primary key (see HasKey below) and is stored as a native uuid. The
                    // explicit column name equals the property name, so it only pins the name EF
                    // Core would use anyway.
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // Cognome, like Nome, is capped at 50 characters both by the column type and
                    // by HasMaxLength. PostgreSQL raises an error for a longer value instead of
                    // truncating it.
                    b.Property<string>("Cognome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // UserInfo is stored as one JSON document. IsRequired makes the column NOT
                    // NULL, so a row cannot be saved without a creator value.
                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // ZonedDateTime maps to timestamp with time zone. In PostgreSQL that type
                    // keeps the instant but not the zone, so a value read back is not guaranteed
                    // to carry the zone it was written with.
                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    // Deleted is stored next to DeletedDate and DeletedBy. The schema does not
                    // force the three to agree, so a row can hold Deleted false alongside a filled
                    // DeletedDate.
                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    // DeletedBy is a Maybe stored as jsonb yet marked required. The column is NOT
                    // NULL, so an absent value must be represented inside the JSON, not as SQL
                    // NULL. The same holds for every Maybe property in this model, since each one
                    // is marked IsRequired.
                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdCentro is a bare uuid with no relationship declared in the model. EF Core
                    // therefore neither navigates nor checks a link from Addetti to Centri.
                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // Ruolo and Stato are codes limited to one character by character varying(1),
                    // so any longer string is refused by the column.
                    b.Property<string>("Ruolo")
                        .IsRequired()
                        .HasColumnType("character varying(1)")
                        .HasMaxLength(1)
                        .HasColumnName("Ruolo");

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("character varying(1)")
                        .HasMaxLength(1)
                        .HasColumnName("Stato");

                    // Version is the optimistic concurrency token. EF Core adds its original value
                    // to the WHERE clause of each UPDATE and DELETE and throws
                    // DbUpdateConcurrencyException when no row matches, instead of overwriting
                    // another writer's change. numeric(20,0) holds whole numbers of up to 20
                    // digits and no fraction.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // Pins the table name Addetti, which differs from the entity name. A rename in
                    // the database without the same change here leaves queries pointing at a
                    // missing table.
                    b.ToTable("Addetti");
                });

            // Centro maps to Centri. Recapito is a single required jsonb document rather than
            // separate columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // CodiceCentro is unbounded text, unlike the length-capped names elsewhere,
                    // and no unique index is declared on it in this model.
                    b.Property<string>("CodiceCentro")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("CodiceCentro");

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

                    // IdProprieta has no declared relationship to Proprieta, so the database is
                    // not told to match it against an existing row.
                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // The whole Recapito value is read and written as one unit; changing one field
                    // inside it rewrites the entire document.
                    b.Property<Recapito>("Recapito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Centri");
                });

            // Cliente maps to Clienti. AnagraficaB2B and AnagraficaB2C are two separate optional
            // jsonb documents. The schema does not link either one to Tipo, so which of them is
            // filled is not checked by the database.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<Maybe<AnagraficaClienteB2B>>("AnagraficaB2B")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaClienteB2C>>("AnagraficaB2C")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // CodiceEsterno is optional JSON, and no index or unique constraint is
                    // declared on it in this model.
                    b.Property<Maybe<CodiceEsterno>>("CodiceEsterno")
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

                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Tipo is a code of at most three characters. TipoCliente on Veicolo uses the
                    // same width.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("character varying(3)")
                        .HasMaxLength(3)
                        .HasColumnName("Tipo");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Clienti");
                });

            // ConfigurazioneCentro maps to ConfigurazioniCentro. IdCentro is a required uuid, and
            // no unique index is declared on it, so the schema allows several configurations for
            // the same Centro.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneCentro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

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
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // NumeroGiorniFuturi and NumeroGiorniPassati are plain 32-bit integers with no
                    // check constraint, so zero or negative counts are stored as given.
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

            // Model description of the table created in Up. The types recorded here are what the
            // model expects after this migration: numeric(20,0) for Version, timestamp with time
            // zone for the dates and character varying(50) for Nome.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MarcaPneumatico", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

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

                    // Nome is the only column beyond the audit set. No unique index is declared,
                    // so two rows may share the same name.
                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("MarchePneumatici");
                });

            // MasterCheck maps to MasterCheck. Its controls live in the separate
            // ControlliMasterCheck table, linked by the relationship configured near the end. The
            // two ControlloPneumatici values added by Up sit in this row as jsonb.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // These two properties match the AddColumn calls in Up: same names, jsonb
                    // type, and NOT NULL through IsRequired.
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

                    // IdSchedaDiLavoro refers to a SchedaDiLavoro only by value, with no declared
                    // relationship. Lavori, by contrast, is tied to SchedeDiLavoro by a cascading
                    // foreign key.
                    b.Property<Guid>("IdSchedaDiLavoro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdSchedaDiLavoro");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("MasterCheck");
                });

            // ModelloControlloMasterCheck maps to ModelliControlloMasterCheck. Its Codice and
            // Stato are unbounded text, while Nome and Testo are length-capped.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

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

                    // EsitoNegativo and EsitoPositivo are required jsonb values of two different
                    // types. The same two types appear on ControlloMasterCheck as
                    // ModelloEsitoNegativo and ModelloEsitoPositivo.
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

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Stato");

                    // Testo allows up to 250 characters and Nome up to 50. A longer value makes
                    // PostgreSQL reject the write.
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

            // ModelloServizio maps to ModelliServizio. Codice is unbounded text and Descrizione is
            // capped at 250 characters.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloServizio", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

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

                    // IdCentro here is an optional Identity stored as jsonb rather than a uuid
                    // column, so a row may have no Centro at all. On Addetto or Ponte, by
                    // contrast, IdCentro is a required uuid.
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

                    // PrezzoUnitario uses numeric without precision or scale. PostgreSQL stores it
                    // exactly with whatever digits the decimal value carries, so the column
                    // applies no rounding to a fixed scale.
                    b.Property<decimal>("PrezzoUnitario")
                        .HasColumnType("numeric")
                        .HasColumnName("PrezzoUnitario");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliServizio");
                });

            // PacchettoServizi maps to PacchettiServizi, with the same Codice, Descrizione, Nome
            // and optional jsonb IdCentro layout as ModelloServizio.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.PacchettoServizi", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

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

                    // Servizi is a collection of Identity values kept in one jsonb document, so
                    // the member list has no foreign keys and no join table. Changing one element
                    // rewrites the whole document. An empty collection is still a non-null value,
                    // because the column is required.
                    b.Property<IReadOnlyCollection<Identity>>("Servizi")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("PacchettiServizi");
                });

            // Ponte maps to Ponti. It has a required uuid IdCentro, a Nome capped at 50 characters
            // and a one-character Stato code like Addetto's.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Ponte", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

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
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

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
                        .HasColumnType("character varying(1)")
                        .HasMaxLength(1)
                        .HasColumnName("Stato");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Ponti");
                });

            // Proprieta maps to a table of the same name. Its CodiceProprieta is unbounded text
            // without a unique index in this model.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("CodiceProprieta")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("CodiceProprieta");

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

                    // PartitaIva and RagioneSociale are unbounded text, and no index or uniqueness
                    // rule is declared on either.
                    b.Property<string>("PartitaIva")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("PartitaIva");

                    b.Property<string>("RagioneSociale")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("RagioneSociale");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Proprieta");
                });

            // SchedaDiLavoro maps to SchedeDiLavoro. Appuntamento, Commento and
            // InformazioniVeicolo are optional jsonb documents in the row. Lavori is the only
            // child table joined to it by a declared relationship.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<Maybe<Appuntamento>>("Appuntamento")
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

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Guid>("IdCliente")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCliente");

                    // IdVeicolo is an optional Identity in jsonb, so a row may carry none.
                    // IdCentro and IdCliente, by contrast, are required uuids.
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

                    b.ToTable("SchedeDiLavoro");
                });

            // TemplateMasterCheck maps to a table of the same name, with unbounded Codice and
            // Stato and a Nome capped at 50 characters.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

                    // Controlli is embedded here as one jsonb collection of
                    // ModelloControlloTemplateMasterCheck. On MasterCheck, Controlli is instead a
                    // navigation to the separate ControlliMasterCheck table, so the same name
                    // means different storage on the two entities.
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

                    // IdCentro is optional jsonb here, as on ModelloServizio and PacchettoServizi.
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

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Stato");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("TemplateMasterCheck");
                });

            // TemplateModelliServizi maps to a table of the same name and has a required uuid
            // IdCentro.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateModelliServizi", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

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
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // ModelliServizi is embedded as one required jsonb collection, so entries have
                    // no rows or keys of their own and an empty list is stored as a non-null
                    // value.
                    b.Property<IReadOnlyCollection<ModelloServizioTemplateModelliServizi>>("ModelliServizi")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("TemplateModelliServizi");
                });

            // Veicolo maps to Veicoli. Driver and Gestore are optional jsonb documents. IdCliente
            // and IdProprieta are required uuids without declared relationships.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<Maybe<CodiceEsterno>>("CodiceEsterno")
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

                    b.Property<Maybe<AnagraficaPersona>>("Driver")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaGestore>>("Gestore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdCliente")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCliente");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Targa is unbounded text with no unique index in this model, so the database
                    // does not reject duplicate values.
                    b.Property<string>("Targa")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Targa");

                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasColumnType("character varying(3)")
                        .HasMaxLength(3)
                        .HasColumnName("TipoCliente");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Veicoli");
                });

            // ControlloMasterCheck is a child entity stored in ControlliMasterCheck. Unlike the
            // aggregates, it has no audit or Version columns, so EF Core runs no concurrency check
            // on updates to a single control row.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<Maybe<EsitoControlloMasterCheck>>("Esito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // MasterCheckId is the required uuid foreign key used by the relationship
                    // configured further down.
                    b.Property<Guid>("MasterCheckId")
                        .HasColumnType("uuid");

                    b.Property<EsitoNegativoModelloControlloMasterCheck>("ModelloEsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ModelloValoreControlloMasterCheck>("ModelloEsitoPositivo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Opzionale")
                        .HasColumnType("boolean");

                    b.HasKey("Id");

                    // The index on MasterCheckId serves loading all controls of one MasterCheck
                    // and the cascade delete that filters on the same column. PostgreSQL does not
                    // create an index for a referencing column by itself.
                    b.HasIndex("MasterCheckId");

                    b.ToTable("ControlliMasterCheck");
                });

            // Lavoro is a child entity stored in Lavori and belongs to a SchedaDiLavoro through
            // SchedaDiLavoroId. Commento and CodiceEsterno are optional jsonb documents in the
            // row.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<Maybe<CodiceEsterno>>("CodiceEsterno")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdAddettoAssegnato and IdModelloServizio are optional Identity values in
                    // jsonb, so neither is checked against Addetti or ModelliServizio.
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

                    b.Property<string>("Origine")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Origine");

                    // PrezzoUnitario and Quantita are both unbounded numeric, stored exactly with
                    // no fixed scale. The schema does not limit either value, so zero or negative
                    // quantities are accepted.
                    b.Property<decimal>("PrezzoUnitario")
                        .HasColumnType("numeric")
                        .HasColumnName("PrezzoUnitario");

                    b.Property<decimal>("Quantita")
                        .HasColumnType("numeric")
                        .HasColumnName("Quantita");

                    b.Property<Guid>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Tipo");

                    b.HasKey("Id");

                    // Indexed for the same reason as MasterCheckId: loading the Lavori of one
                    // SchedaDiLavoro and cascading a delete both filter on this column.
                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("Lavori");
                });

            // This second Entity call for ControlloMasterCheck adds to the configuration above
            // instead of replacing it. HasOne with a null navigation means the child has no
            // property pointing back to its parent, while MasterCheck reaches its children through
            // its Controlli collection.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    // Cascade delete means removing a MasterCheck also removes its
                    // ControlloMasterCheck rows. IsRequired keeps MasterCheckId mandatory, so a
                    // control cannot be saved without a parent.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                        .WithMany("Controlli")
                        .HasForeignKey("MasterCheckId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Same pattern for Lavoro: EF Core merges this block with the earlier Lavoro
            // configuration.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    // SchedaDiLavoro reaches its children through the Lavori collection. Deleting
                    // a SchedaDiLavoro cascades to its Lavori, and SchedaDiLavoroId is mandatory.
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
