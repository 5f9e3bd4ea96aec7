/*
 * Creates the ModelliServizio table in PostgreSQL when the migration is applied and drops it when
 * it is reverted. Up and Down act only on that table, while BuildTargetModel describes every
 * entity the context maps once this step is in place: Addetti, Centri, Clienti,
 * ConfigurazioniCentro, ModelliServizio, Ponti, Proprieta and Veicoli. Each of these eight tables
 * has the same audit columns: a Guid key, a soft-delete flag, a decimal version used as a
 * concurrency token, creation and modification stamps, and optional deletion data stored as jsonb.
 * The snapshot in BuildTargetModel must agree with what Up creates, because EF Core compares
 * against it the next time a migration is added.
 */
using System;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Migrations;
using NodaTime;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// DbContext ties this migration to CentroServiziDbContext. The Migration id is the key EF Core
    /// writes to its history table and uses to sort migrations, so renaming it would make an
    /// existing database treat this step as not yet applied.
    /// </summary>
    [DbContext (typeof(CentroServiziDbContext))]
    [Migration ("20200817095509_y27")]
    public class CreateModelliServizioTable : Migration
    {
        /// <summary>
        /// Builds the new table in one CREATE TABLE statement, with a primary key but no indexes or
        /// foreign keys. Every column is NOT NULL. The Maybe-typed jsonb columns (DeletedDate,
        /// DeletedBy, IdCentro) therefore cannot store an empty value as SQL NULL; it has to reach
        /// the database as some non-null JSON value, or the insert is rejected.
        /// </summary>
        protected override void Up (MigrationBuilder migrationBuilder)
        {
            // Columns without an explicit type take the provider's default mapping. Codice has no
            // length and becomes text, while Nome and Descrizione are capped at 50 and 250
            // characters. PrezzoUnitario is numeric without precision or scale, so prices are
            // stored as given. IdCentro is an optional identity kept as JSON here, whereas
            // Addetti, ConfigurazioniCentro and Ponti hold IdCentro as a required uuid.
            migrationBuilder.CreateTable(
                name: "ModelliServizio",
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
                    IdCentro = table.Column<Maybe<Identity>>(type: "jsonb", nullable: false),
                    Codice = table.Column<string>(nullable: false),
                    Nome = table.Column<string>(maxLength: 50, nullable: false),
                    Descrizione = table.Column<string>(maxLength: 250, nullable: false),
                    PrezzoUnitario = table.Column<decimal>(nullable: false)
                },
                constraints: table =>
                {
                    // The key constraint is named explicitly as PK_ModelliServizio, and Down needs
                    // no separate step for it because dropping the table removes it.
                    table.PrimaryKey("PK_ModelliServizio", x => x.Id);
                });
        }

        /// <summary>
        /// Reverses Up by dropping ModelliServizio together with every row in it. No other table is
        /// touched, so reverting is safe for the rest of the schema but loses all stored service
        /// models.
        /// </summary>
        protected override void Down (MigrationBuilder migrationBuilder)
        {
            // Nothing references this table through a foreign key in the mapped model, so the drop
            // does not have to be ordered after any other change.
            migrationBuilder.DropTable(
                name: "ModelliServizio");
        }

        /// <summary>
        /// Describes the complete mapped model as it stands after this migration, not only the new
        /// table. EF Core reads this description to diff against the current model when the next
        /// migration is created. It runs no SQL. Entities are named by fully qualified string names
        /// rather than CLR types.
        /// </summary>
        protected override void BuildTargetModel (ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // IdentityByDefaultColumn would apply only to integer keys that generate values, and
            // every key here is a uuid. The limit of 63 matches PostgreSQL's identifier length, so
            // any constraint or index name EF Core derives is shortened to fit.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Addetto maps to Addetti and belongs to a centro through a required uuid IdCentro. No
            // foreign key is declared for that link.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
                {
                    // Each key is a uuid, and this snapshot configures no database-side default
                    // for it, so a new row needs an Id before it is inserted.
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Cognome and Nome both map to character varying(50). A longer value is
                    // rejected by PostgreSQL on write.
                    b.Property<string>("Cognome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // CreatedBy and LastModifiedBy hold a whole UserInfo serialized into one jsonb
                    // column, so their inner fields cannot be filtered by ordinary column
                    // comparisons.
                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // ZonedDateTime values are stored as timestamp with time zone. PostgreSQL
                    // keeps that type as an instant, so the original zone is not preserved in this
                    // column.
                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    // DeletedBy and DeletedDate together with the Deleted flag form the
                    // soft-delete record. Nothing in this mapping enforces that they stay
                    // consistent with one another.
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

                    // Ruolo and Stato are limited to a single character, so each must be a
                    // one-letter code. An empty string still passes the length check and the NOT
                    // NULL rule.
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

                    // As a concurrency token, Version's original value is added to the WHERE
                    // clause of every UPDATE and DELETE, and a write that matches zero rows raises
                    // a concurrency exception. numeric(20,0) holds whole numbers of up to 20
                    // digits, enough for 18446744073709551615, the largest unsigned 64-bit value.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    // The key is the only constraint declared for each entity. Unique rules on
                    // codes, such as CodiceCentro or Targa, are not enforced by the database.
                    b.HasKey("Id");

                    // Table names are plural forms set through ToTable, so the entity name and the
                    // table name differ. Queries written by hand must use the table name.
                    b.ToTable("Addetti");
                });

            // Centro maps to Centri and belongs to a proprieta through IdProprieta, a uuid with no
            // foreign key declared.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // CodiceCentro is unbounded text. Only NOT NULL applies, so its length and
                    // format are left to the code that writes it.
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

                    // Recapito is a value object held whole in one required jsonb column.
                    b.Property<Recapito>("Recapito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Centri");
                });

            // Cliente maps to Clienti. The B2B and B2C anagrafiche and the external code are each
            // an optional value stored as jsonb.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Both anagrafica columns are required at SQL level but may hold an empty
                    // Maybe. Nothing here ties which one is filled to the value of Tipo.
                    b.Property<Maybe<AnagraficaClienteB2B>>("AnagraficaB2B")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaClienteB2C>>("AnagraficaB2C")
                        .IsRequired()
                        .HasColumnType("jsonb");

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
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Tipo is at most three characters. Veicoli.TipoCliente has the same width, so
                    // values written to one fit the other.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("character varying(3)")
                        .HasMaxLength(3);

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Clienti");
                });

            // ConfigurazioneCentro maps to ConfigurazioniCentro and is keyed by its own Id. It
            // links to its centro only through the IdCentro uuid.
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

                    // NumeroGiorniFuturi and NumeroGiorniPassati are plain 32-bit integers. No
                    // check constraint limits their range, so zero or negative counts are accepted
                    // by the database.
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

            // ModelloServizio is the entity whose table Up creates. Its columns here must stay in
            // step with Up: Codice as text, Nome at 50 characters, Descrizione at 250, IdCentro as
            // jsonb, and PrezzoUnitario as unconstrained numeric.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloServizio", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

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

                    // IdCentro is optional for this entity and kept in jsonb, unlike the uuid
                    // IdCentro columns elsewhere. As a result, a plain uuid comparison in SQL
                    // cannot match it directly against Centri.Id.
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

                    // With no precision given, numeric keeps whatever scale the decimal carries.
                    // For example, 12.5 and 12.50 are both stored exactly as written.
                    b.Property<decimal>("PrezzoUnitario")
                        .HasColumnName("PrezzoUnitario")
                        .HasColumnType("numeric");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliServizio");
                });

            // Ponte maps to Ponti. Like Addetto, it has a required uuid IdCentro and a
            // one-character Stato code.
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

                    // The single-character limit on Stato matches the one on Addetti.Stato.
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

            // Proprieta maps to the table of the same name and is the owner that Centri, Clienti
            // and Veicoli refer to through IdProprieta.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // CodiceProprieta, PartitaIva and RagioneSociale are required, unbounded text,
                    // so no length check happens at the database.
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

                    b.Property<string>("PartitaIva")
                        .IsRequired()
                        .HasColumnName("PartitaIva")
                        .HasColumnType("text");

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

            // Veicolo maps to Veicoli. It refers to both a cliente and a proprieta by uuid, and no
            // relationship or foreign key is declared for either.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // CodiceErp uses the same optional CodiceEsterno value as
                    // Clienti.CodiceEsterno, but here the column name is set explicitly.
                    b.Property<Maybe<CodiceEsterno>>("CodiceErp")
                        .IsRequired()
                        .HasColumnName("CodiceErp")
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

                    // Driver and Gestore are optional people or managers stored as jsonb. An
                    // absent value is an empty Maybe, not SQL NULL, because the columns are
                    // required.
                    b.Property<Maybe<AnagraficaPersona>>("Driver")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaGestore>>("Gestore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdCliente and IdProprieta are required uuids. A vehicle row must always name
                    // both, even though the database does not check that they exist.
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

                    // Targa is required unbounded text, and no uniqueness rule is declared, so two
                    // vehicles may be stored with the same plate.
                    b.Property<string>("Targa")
                        .IsRequired()
                        .HasColumnName("Targa")
                        .HasColumnType("text");

                    // TipoCliente repeats the three-character client type on the vehicle row.
                    // Nothing in this mapping keeps it in line with the Tipo of the referenced
                    // cliente.
                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasColumnName("TipoCliente")
                        .HasColumnType("character varying(3)")
                        .HasMaxLength(3);

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    // Veicolo, like every other entity here, has only its Id as key, and the
                    // snapshot ends with no relationships between entities.
                    b.HasKey("Id");

                    b.ToTable("Veicoli");
                });
#pragma warning restore 612, 618
        }
    }
}
