/*
 * Removes the Servizi jsonb column from the TemplateMasterCheck table as one EF Core migration
 * against PostgreSQL, and can add that column back. Up and Down are the two directions the
 * migrator runs. BuildTargetModel describes the whole relational model as it stands once Up has
 * run: thirteen entity types mapped to tables, most value objects stored as jsonb, and NodaTime
 * timestamps stored as timestamp with time zone. The only relationship in that model links Lavori
 * rows to their SchedaDiLavoro with cascading delete. The migrator finds the class through its
 * attributes and applies it in migration-id order.
 */
using Priberex.DddInfrastructure.Core;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using NodaTime;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// The DbContext attribute binds the migration to CentroServiziDbContext, so only that
    /// context's migrator lists and runs it. The Migration attribute's id string is what EF Core
    /// writes to its history table and sorts migrations by. If that id is renamed, a database that
    /// already applied the old id will treat this migration as new and try to drop the column a
    /// second time.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20200818161518_y38")]
    public class DropTemplateMasterCheckColumn : Migration
    {
        /// <summary>
        /// Applied when migrating forward. It issues a single DROP COLUMN, so every value held in
        /// TemplateMasterCheck.Servizi is lost for all rows, whether or not they are marked
        /// Deleted.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Name and table must match the live schema exactly. PostgreSQL folds unquoted
            // identifiers to lower case, but EF Core quotes these, so the mixed-case spelling
            // matters.
            migrationBuilder.DropColumn(
                name: "Servizi",
                table: "TemplateMasterCheck");
        }

        /// <summary>
        /// Run when rolling back past this migration. It restores only the column's shape. The JSON
        /// values removed by Up are not recovered, so a rollback followed by a re-apply does not
        /// bring back any data.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The generic argument records the CLR type the column held. The SQL emitted comes
            // from type "jsonb" and nullable: false, which make it a NOT NULL jsonb column with no
            // default value given here. It mirrors the Servizi column that PacchettoServizi still
            // keeps in the target model.
            migrationBuilder.AddColumn<IReadOnlyCollection<Identity>>(
                name: "Servizi",
                table: "TemplateMasterCheck",
                type: "jsonb",
                nullable: false);
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // The identity strategy is a model-wide default for generated integer keys. Every key
            // in this model is a Guid, so it governs none of the columns shown. The max identifier
            // length of 63 matches PostgreSQL's limit, and EF Core shortens longer generated
            // constraint and index names to fit it.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Each entity is addressed by its full type name string and mapped to one table. All
            // twelve types in the Aggregates namespace repeat the same audit block: CreatedBy,
            // CreationDate, Deleted, DeletedBy, DeletedDate, LastModifiedBy, LastModifiedDate and
            // Version.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
            {
                // No value generation is configured on Id, so the application must assign each
                // Guid key before the row is saved. The uuid store type keeps the key as 16 bytes
                // rather than text.
                b.Property<System.Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                b.Property<string>("Cognome")
                    .IsRequired()
                    .HasColumnType("character varying(50)")
                    .HasMaxLength(50);

                // UserInfo is a value object serialized into one required jsonb column. Its inner
                // fields are not separate SQL columns, so filtering on them needs PostgreSQL JSON
                // operators.
                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // PostgreSQL's timestamp with time zone keeps only the instant, normalized to UTC.
                // The zone part of a ZonedDateTime is therefore not kept in this column.
                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                // A Maybe-typed property is mapped to a NOT NULL jsonb column. An absent value
                // therefore cannot be stored as SQL NULL and has to be represented inside the JSON
                // document itself.
                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Unlike CreationDate, the deletion time is JSON rather than a timestamp column.
                // Date comparisons on it in SQL must first extract the value from the JSON.
                b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // The centre reference is a plain uuid with no relationship configured in this
                // model. The database therefore does not check that the id exists in Centri.
                b.Property<System.Guid>("IdCentro")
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

                // The column is capped at one character. PostgreSQL rejects a longer value when
                // the row is written, and EF Core does not check the length before saving.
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

                // Marked as a concurrency token, so EF Core puts the loaded value into the WHERE
                // clause of UPDATE and DELETE statements. If zero rows match, it throws
                // DbUpdateConcurrencyException. numeric(20,0) holds whole numbers of up to 20
                // digits, which covers the full ulong range up to 18446744073709551615.
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                // Primary key on Id alone. Because no other index is declared for this table,
                // lookups by IdCentro or Stato scan rows.
                b.HasKey("Id");

                b.ToTable("Addetti");
            });

            // Centro uses the same audit and Version layout as Addetto. It adds its own code, a
            // property reference and a jsonb contact value object.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
            {
                b.Property<System.Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                // Text without a length limit, and with no unique index in this model. Two Centri
                // rows can therefore share a CodiceCentro as far as the database is concerned.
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

                b.Property<System.Guid>("IdProprieta")
                    .HasColumnName("IdProprieta")
                    .HasColumnType("uuid");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // The whole Recapito value object is one required jsonb document. Updating any
                // part of it rewrites the entire column value.
                b.Property<Recapito>("Recapito")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("Centri");
            });

            // Cliente keeps both anagrafica variants as separate optional jsonb columns next to a
            // three-character Tipo. This schema places no constraint on which of the two is filled
            // for a given Tipo.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
            {
                b.Property<System.Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                // Like other Maybe columns this is NOT NULL at the SQL level, so "no B2B data" has
                // to be encoded in the JSON rather than as NULL.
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

                b.Property<System.Guid>("IdProprieta")
                    .HasColumnName("IdProprieta")
                    .HasColumnType("uuid");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // Capped at three characters by both the column type and HasMaxLength. A
                // four-character value fails in the database on insert or update.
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

            // Holds per-centre settings keyed by its own Id, with IdCentro as a plain uuid.
            // Nothing in this model stops two rows from pointing at the same centre.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneCentro", b =>
            {
                b.Property<System.Guid>("Id")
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

                b.Property<System.Guid>("IdCentro")
                    .HasColumnName("IdCentro")
                    .HasColumnType("uuid");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // Both day counts are 32-bit integers with no check constraint, so negative values
                // are accepted by the database.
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

            // Control models store their positive and negative outcomes as two distinct jsonb
            // value-object types. Stato here is unbounded text, not the one-character column used
            // by Addetto and Ponte.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b =>
            {
                b.Property<System.Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                b.Property<string>("Codice")
                    .IsRequired()
                    .HasColumnName("Codice")
                    .HasColumnType("text");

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

                // Required jsonb means both outcome documents must be present on every row, and
                // each is read and written as a single JSON value.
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
                    .HasColumnName("Stato")
                    .HasColumnType("text");

                // Limited to 250 characters. Unlike the 50-character Nome columns, this limit is
                // reused for descriptive text across several entities.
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

            // ModelloServizio carries an optional centre reference and a unit price. Its IdCentro
            // is jsonb rather than uuid, which is the opposite of Addetto's plain uuid column.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloServizio", b =>
            {
                b.Property<System.Guid>("Id")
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

                // Because the centre id is wrapped in Maybe and stored as JSON, no uuid index or
                // relationship to Centri can be declared on it here.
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

                // Plain numeric with no precision or scale keeps whatever scale the decimal
                // carries. For example, 12.345 is stored as 12.345 and is not rounded to two
                // places.
                b.Property<decimal>("PrezzoUnitario")
                    .HasColumnName("PrezzoUnitario")
                    .HasColumnType("numeric");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("ModelliServizio");
            });

            // PacchettoServizi groups service references. It is the only table in this target
            // model that still has a Servizi column.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.PacchettoServizi", b =>
            {
                b.Property<System.Guid>("Id")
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

                // The whole collection of Identity values is one required jsonb array. Adding or
                // removing a single entry rewrites the entire column, and the database cannot
                // enforce that each id exists.
                b.Property<IReadOnlyCollection<Identity>>("Servizi")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("PacchettiServizi");
            });

            // Ponte follows the Addetto layout with a one-character Stato and a uuid IdCentro,
            // without surname or role columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Ponte", b =>
            {
                b.Property<System.Guid>("Id")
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

                b.Property<System.Guid>("IdCentro")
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

            // Proprieta is the owning party referenced by the IdProprieta uuid columns in Centri,
            // Clienti and Veicoli. No relationship ties those columns to this table in this model.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta", b =>
            {
                b.Property<System.Guid>("Id")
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

            // SchedaDiLavoro is the parent side of the only relationship in the model. Its Lavori
            // collection is mapped through the Lavoro configuration at the end, not inside this
            // block.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
            {
                b.Property<System.Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                // The appointment is optional and stored as a JSON document, so scheduling queries
                // on its fields need JSON operators.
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

                b.Property<System.Guid>("IdCentro")
                    .HasColumnName("IdCentro")
                    .HasColumnType("uuid");

                b.Property<System.Guid>("IdCliente")
                    .HasColumnName("IdCliente")
                    .HasColumnType("uuid");

                // The client reference just above is a required uuid, whereas the vehicle
                // reference is optional and kept in JSON. A scheda can therefore exist without a
                // vehicle.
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

            // This is the table that Up changes. The model lists no Servizi property here, so it
            // matches the schema once the column has been dropped.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
            {
                b.Property<System.Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                b.Property<string>("Codice")
                    .IsRequired()
                    .HasColumnName("Codice")
                    .HasColumnType("text");

                // The list of checks is stored as a single required jsonb array of value objects.
                // Changes to one check replace the whole array in the row.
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

                // The optional centre reference is again JSON-wrapped. Templates without a centre
                // are allowed, and no relationship to Centri is modelled.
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

                // Unbounded text, unlike the one-character Stato columns of Addetto and Ponte. The
                // same status name therefore carries different length rules across tables.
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

            // Veicolo stores driver and manager details as optional jsonb and links to a client
            // and a property by plain uuid columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
            {
                b.Property<System.Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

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

                b.Property<System.Guid>("IdCliente")
                    .HasColumnName("IdCliente")
                    .HasColumnType("uuid");

                b.Property<System.Guid>("IdProprieta")
                    .HasColumnName("IdProprieta")
                    .HasColumnType("uuid");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // Targa is required text with no length limit and no unique index. Duplicate
                // plates are not blocked by this schema.
                b.Property<string>("Targa")
                    .IsRequired()
                    .HasColumnName("Targa")
                    .HasColumnType("text");

                b.Property<string>("TipoCliente")
                    .IsRequired()
                    .HasColumnName("TipoCliente")
                    .HasColumnType("character varying(3)")
                    .HasMaxLength(3);

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("Veicoli");
            });

            // Lavoro, from the Entities namespace, has no audit columns and no Version token. A
            // change to a Lavoro row alone is not checked for concurrent updates through a token.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
            {
                b.Property<System.Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                b.Property<Maybe<CodiceEsterno>>("CodiceEsterno")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Note>>("Commento")
                    .IsRequired()
                    .HasColumnType("jsonb");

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
                    .HasColumnName("Origine")
                    .HasColumnType("text");

                // Price and quantity are both unconstrained numeric. A line total computed from
                // them keeps exact decimal digits, for example 2.5 × 19.99 gives 49.975.
                b.Property<decimal>("PrezzoUnitario")
                    .HasColumnName("PrezzoUnitario")
                    .HasColumnType("numeric");

                b.Property<decimal>("Quantita")
                    .HasColumnName("Quantita")
                    .HasColumnType("numeric");

                // This foreign-key column has no HasColumnName call, so its column name is the
                // property name as written. The relationship below and the index use it by that
                // name.
                b.Property<System.Guid>("SchedaDiLavoroId")
                    .HasColumnType("uuid");

                b.Property<string>("Tipo")
                    .IsRequired()
                    .HasColumnName("Tipo")
                    .HasColumnType("text");

                b.HasKey("Id");

                // Indexing the foreign key lets PostgreSQL find the Lavori of one scheda without
                // scanning the table. The cascading delete below uses this index as well.
                b.HasIndex("SchedaDiLavoroId");

                b.ToTable("Lavori");
            });

            // A second Entity call with the same name adds to the existing Lavoro configuration
            // instead of replacing it.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
            {
                // Lavoro has no navigation back to its parent (the null argument), while
                // SchedaDiLavoro exposes the Lavori collection. IsRequired makes SchedaDiLavoroId
                // NOT NULL, so every Lavoro belongs to exactly one scheda. Cascade removes the
                // child rows only when a SchedaDiLavoro row is actually deleted. Setting its
                // Deleted column leaves them in place.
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
