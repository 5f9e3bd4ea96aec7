/*
 * Adds the TemplateMasterCheck table to the PostgreSQL schema behind CentroServiziDbContext, and
 * describes the entity model that holds once that table exists. Up creates the table with thirteen
 * NOT NULL columns and a primary key on Id. Down drops the table, and every row in it.
 * BuildTargetModel rebuilds, on the ModelBuilder it is given, the mapping of each entity type to
 * its table; EF Core uses that as this migration's target model and does not run it as SQL. Value
 * objects and Maybe-wrapped values become jsonb columns, audit timestamps become timestamp with
 * time zone, and Version is a numeric(20,0) concurrency token.
 */
using System;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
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
    /// EF Core applies migrations in the order of the id in the Migration attribute. Once Up
    /// succeeds, it writes that id into its migrations history table. The id, not the class name,
    /// identifies this migration. Renaming the class leaves an already-migrated database
    /// unaffected, but changing the id makes that database treat this as a new, unapplied migration
    /// and try to create the table again.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20200818144330_y34")]
    public class CreateTemplateMasterCheckTable : Migration
    {
        /// <summary>
        /// Runs when the database moves forward past this migration's id. No column passes
        /// nullable, so each one takes the Column&lt;T&gt; default of false and becomes NOT NULL,
        /// and an insert must supply all thirteen values, including the jsonb ones. Id has no
        /// database default, so every insert has to carry its own uuid. Column names come from the
        /// member names of the anonymous type, and PostgreSQL creates the columns in the order
        /// listed.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column types here must match the TemplateMasterCheck entry in BuildTargetModel,
            // or the model and the real table disagree. Version is a concurrency token only in the
            // model; that produces no DDL, so it does not show in this call. Nome carries both
            // character varying(50) and maxLength 50, and PostgreSQL rejects a longer value
            // instead of truncating it. DeletedDate is jsonb because it holds a Maybe, so SQL date
            // comparisons on it first need a JSON extraction.
            migrationBuilder.CreateTable(
                                         "TemplateMasterCheck",
                                         table =>
                                         new
                                         {
                                             Id = table.Column<Guid>("uuid"),
                                             Deleted = table.Column<bool>("boolean"),
                                             Version = table.Column<decimal>("numeric(20,0)"),
                                             CreationDate = table.Column<ZonedDateTime>("timestamp with time zone"),
                                             CreatedBy = table.Column<UserInfo>("jsonb"),
                                             LastModifiedDate = table.Column<ZonedDateTime>("timestamp with time zone"),
                                             LastModifiedBy = table.Column<UserInfo>("jsonb"),
                                             DeletedDate = table.Column<Maybe<ZonedDateTime>>("jsonb"),
                                             DeletedBy = table.Column<Maybe<UserInfo>>("jsonb"),
                                             IdCentro = table.Column<Maybe<Identity>>("jsonb"),
                                             Codice = table.Column<string>("text"),
                                             Nome = table.Column<string>("character varying(50)", maxLength: 50),
                                             Stato = table.Column<string>("text")
                                         },
                                         constraints: table => { table.PrimaryKey("PK_TemplateMasterCheck", x => x.Id); });
        }

        /// <summary>
        /// Reverses Up when the database is migrated back past this migration's id. It leaves every
        /// other table as it is.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its primary key constraint and every stored row.
            // Nothing is copied elsewhere first, so migrating down past this point loses that data
            // for good.
            migrationBuilder.DropTable("TemplateMasterCheck");
        }

        /// <summary>
        /// Describes the whole model after this migration, not just the new table, so it repeats
        /// every other entity as well. Entity types are named by their full type names as strings,
        /// and properties by name with an explicit CLR type. Editing this method changes only the
        /// model EF Core reads as TargetModel. It never alters the SQL that Up or Down runs.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // IdentityByDefaultColumn is the Npgsql value-generation strategy for integer keys.
            // Every key in this model is a Guid stored as uuid, so the strategy shapes none of
            // them. The 63 matches PostgreSQL's limit on identifier length; EF Core shortens any
            // key, index or constraint name it builds that would be longer. ProductVersion is
            // metadata only and changes no column.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Addetto maps to the table Addetti. Every entity in the Aggregates namespace below
            // carries the same base set of columns: Id, Deleted, Version, CreationDate and
            // LastModifiedDate with their jsonb UserInfo authors, and Maybe-wrapped DeletedDate
            // and DeletedBy. Only the remaining columns differ from table to table.
            modelBuilder.Entity(
                                "Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto",
                                b =>
                                {
                                    // A Guid key stored natively as uuid. HasColumnName only
                                    // repeats the property name, so the column is named exactly
                                    // Id, the same as in the table that Up creates.
                                    b.Property<Guid>("Id")
                                     .HasColumnType("uuid")
                                     .HasColumnName("Id");

                                    // IsRequired makes the column NOT NULL. HasMaxLength(50)
                                    // matches the varchar(50) type, so a 51-character surname
                                    // fails at the database with a length error instead of being
                                    // cut to 50.
                                    b.Property<string>("Cognome")
                                     .IsRequired()
                                     .HasColumnType("character varying(50)")
                                     .HasMaxLength(50);

                                    // UserInfo is stored as a single jsonb document, not spread
                                    // over several columns. Its inner fields can be filtered or
                                    // indexed only through JSON operators or expression indexes,
                                    // not as plain columns.
                                    b.Property<UserInfo>("CreatedBy")
                                     .IsRequired()
                                     .HasColumnType("jsonb");

                                    // A timestamp with time zone column stores only the instant. A
                                    // ZonedDateTime written here keeps its point in time, but the
                                    // zone it carried is not saved in the database.
                                    b.Property<ZonedDateTime>("CreationDate")
                                     .HasColumnType("timestamp with time zone");

                                    // A flag column that sits next to DeletedDate and DeletedBy.
                                    // Setting it only updates the row and leaves it in the table.
                                    // The cascade configured at the end of this model acts only on
                                    // a real delete.
                                    b.Property<bool>("Deleted")
                                     .HasColumnType("boolean");

                                    // IsRequired on a Maybe makes the column NOT NULL, so an empty
                                    // Maybe cannot be stored as SQL NULL; the absence has to be
                                    // written inside the jsonb value itself. Queries for rows with
                                    // no deleter therefore cannot rely on IS NULL for this column,
                                    // and the same holds for DeletedDate.
                                    b.Property<Maybe<UserInfo>>("DeletedBy")
                                     .IsRequired()
                                     .HasColumnType("jsonb");

                                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                                     .IsRequired()
                                     .HasColumnType("jsonb");

                                    // Here the link to a Centro is a required uuid. In
                                    // ModelloServizio, PacchettoServizi and TemplateMasterCheck, a
                                    // column with the same name holds an optional Identity in
                                    // jsonb, so joins on IdCentro need a different expression
                                    // depending on the table. No relationship is declared for this
                                    // property, so the database does not check that the referenced
                                    // Centro exists.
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

                                    // A one-character code. With character varying(1) and
                                    // HasMaxLength(1), PostgreSQL rejects any longer string on
                                    // insert or update, so every value the domain stores for Ruolo
                                    // has to fit in a single character.
                                    b.Property<string>("Ruolo")
                                     .IsRequired()
                                     .HasColumnType("character varying(1)")
                                     .HasMaxLength(1)
                                     .HasColumnName("Ruolo");

                                    // Stato is one character wide here and in Ponte, but unbounded
                                    // text in ModelloControlloMasterCheck and TemplateMasterCheck.
                                    // A value valid in one of those tables may not fit the other:
                                    // a two-character Stato is accepted by TemplateMasterCheck and
                                    // rejected here.
                                    b.Property<string>("Stato")
                                     .IsRequired()
                                     .HasColumnType("character varying(1)")
                                     .HasMaxLength(1)
                                     .HasColumnName("Stato");

                                    // As a concurrency token, the Version that was loaded goes
                                    // into the WHERE clause of every UPDATE and DELETE that EF
                                    // Core issues for this row. If another writer has changed
                                    // Version since the load, no row matches and EF Core raises
                                    // DbUpdateConcurrencyException. numeric(20,0) holds whole
                                    // numbers of up to 20 digits: 18446744073709551615 fits, but a
                                    // 21-digit value is rejected.
                                    b.Property<decimal>("Version")
                                     .IsConcurrencyToken()
                                     .HasColumnType("numeric(20,0)");

                                    b.HasKey("Id");

                                    // The table name differs from the entity name, so raw SQL must
                                    // refer to Addetti, not Addetto.
                                    b.ToTable("Addetti");
                                });

            // Centro maps to Centri. Besides the base columns, it has its own code, a required
            // IdProprieta uuid with no declared relationship, and its Recapito stored as one jsonb
            // value.
            modelBuilder.Entity(
                                "Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro",
                                b =>
                                {
                                    b.Property<Guid>("Id")
                                     .HasColumnType("uuid")
                                     .HasColumnName("Id");

                                    // Unbounded text. This model declares no index of any kind on
                                    // CodiceCentro, so the database does not prevent two Centri
                                    // from having the same code.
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

                                    b.Property<Guid>("IdProprieta")
                                     .HasColumnType("uuid")
                                     .HasColumnName("IdProprieta");

                                    b.Property<UserInfo>("LastModifiedBy")
                                     .IsRequired()
                                     .HasColumnType("jsonb");

                                    b.Property<ZonedDateTime>("LastModifiedDate")
                                     .HasColumnType("timestamp with time zone");

                                    // Recapito is required and is not wrapped in a Maybe, so every
                                    // Centro row must carry a non-null jsonb value here.
                                    b.Property<Recapito>("Recapito")
                                     .IsRequired()
                                     .HasColumnType("jsonb");

                                    b.Property<decimal>("Version")
                                     .IsConcurrencyToken()
                                     .HasColumnType("numeric(20,0)");

                                    b.HasKey("Id");

                                    b.ToTable("Centri");
                                });

            // Cliente keeps AnagraficaB2B and AnagraficaB2C as two separate optional jsonb columns
            // next to a three-character Tipo. The schema links neither column to the value of
            // Tipo, so a row may hold either one, both or neither as far as the database is
            // concerned.
            modelBuilder.Entity(
                                "Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente",
                                b =>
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

                                    // Three characters wide, the same as TipoCliente on Veicolo,
                                    // so a code copied from one column always fits the other.
                                    // Longer codes are rejected by PostgreSQL.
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

            // ConfigurazioneCentro maps to ConfigurazioniCentro and refers to its Centro through a
            // required uuid. No unique index is declared on IdCentro, so the schema itself allows
            // several configuration rows for the same Centro.
            modelBuilder.Entity(
                                "Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneCentro",
                                b =>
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

                                    // This and NumeroGiorniPassati are plain 32-bit integer
                                    // columns with no check constraint. The database stores
                                    // negative or very large day counts exactly as given, so any
                                    // range limit is not enforced by the schema.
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

            // ModelloControlloMasterCheck maps to ModelliControlloMasterCheck. It stores an
            // unbounded Codice and Stato, a ControlloOpzionale flag, a Testo of up to 250
            // characters, and its positive and negative outcomes as two jsonb documents.
            modelBuilder.Entity(
                                "Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck",
                                b =>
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

                                    // The two outcomes use different CLR types:
                                    // EsitoNegativoModelloControlloMasterCheck here and
                                    // ModelloValoreControlloMasterCheck for EsitoPositivo. Their
                                    // JSON shapes can therefore differ. Both are required and
                                    // neither is a Maybe, so both columns always hold a value.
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

                                    // Testo allows 250 characters against Nome's 50. A
                                    // 251-character text fails at the database with a length
                                    // error.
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

            // ModelloServizio maps to ModelliServizio. Unlike Addetto, it links to a Centro
            // optionally, through a jsonb Maybe, and it adds a Descrizione of up to 250 characters
            // and a unit price.
            modelBuilder.Entity(
                                "Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloServizio",
                                b =>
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

                                    // An optional Centro link stored as jsonb. Because the column
                                    // is NOT NULL, the empty case is encoded inside the JSON value
                                    // rather than as SQL NULL, and no database relationship checks
                                    // the referenced Centro.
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

                                    // numeric with no precision or scale keeps every digit the
                                    // decimal supplies. For example, 12.345 is stored as 12.345,
                                    // with no rounding to two places. The decimal type itself is
                                    // limited to 28 or 29 significant digits, so that is the real
                                    // ceiling.
                                    b.Property<decimal>("PrezzoUnitario")
                                     .HasColumnType("numeric")
                                     .HasColumnName("PrezzoUnitario");

                                    b.Property<decimal>("Version")
                                     .IsConcurrencyToken()
                                     .HasColumnType("numeric(20,0)");

                                    b.HasKey("Id");

                                    b.ToTable("ModelliServizio");
                                });

            // PacchettoServizi maps to PacchettiServizi. It has the same optional jsonb Centro
            // link as ModelloServizio, and it keeps its member services in one column instead of a
            // join table.
            modelBuilder.Entity(
                                "Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.PacchettoServizi",
                                b =>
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

                                    // The entire collection of Identity values sits in one
                                    // required jsonb value. Adding or removing a single service
                                    // rewrites the whole column, and no foreign key checks that
                                    // each listed Identity refers to an existing row. An empty
                                    // package still needs a non-null value here.
                                    b.Property<System.Collections.Generic.IReadOnlyCollection<Identity>>("Servizi")
                                     .IsRequired()
                                     .HasColumnType("jsonb");

                                    b.Property<decimal>("Version")
                                     .IsConcurrencyToken()
                                     .HasColumnType("numeric(20,0)");

                                    b.HasKey("Id");

                                    b.ToTable("PacchettiServizi");
                                });

            // Ponte maps to Ponti, with the same required uuid IdCentro as Addetto, a Nome of up
            // to 50 characters and a one-character Stato.
            modelBuilder.Entity(
                                "Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Ponte",
                                b =>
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

            // Proprieta maps to a table of the same name. Its code, PartitaIva and RagioneSociale
            // are required unbounded text columns, and none of them has an index declared in this
            // model.
            modelBuilder.Entity(
                                "Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta",
                                b =>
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

            // SchedaDiLavoro maps to SchedeDiLavoro. It refers to its Centro and Cliente through
            // required uuids and to its Veicolo through an optional jsonb Identity. Its Lavori are
            // not a column here; they come from the relationship declared at the end of this
            // model.
            modelBuilder.Entity(
                                "Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro",
                                b =>
                                {
                                    b.Property<Guid>("Id")
                                     .HasColumnType("uuid")
                                     .HasColumnName("Id");

                                    // The appointment and the Commento below are optional value
                                    // objects, each stored as a NOT NULL jsonb value that encodes
                                    // its own absence.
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

                                    // Unlike IdCentro and IdCliente, the vehicle is optional and
                                    // stored as jsonb. A join on the vehicle therefore has to
                                    // extract the identity from JSON, and nothing in the database
                                    // checks that the Veicolo exists.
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

            // This is the model side of the table that Up creates. Its column types and lengths
            // must stay the same as in Up, or the model describes a schema the database does not
            // have. Version is additionally marked as a concurrency token here, which Up cannot
            // express in DDL.
            modelBuilder.Entity(
                                "Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck",
                                b =>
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

                                    // Optional, and stored as jsonb rather than uuid. This matches
                                    // ModelloServizio and PacchettoServizi, not Addetto, Ponte or
                                    // SchedaDiLavoro.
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

                                    // Unbounded text, as in Up, so the one-character width of
                                    // Stato in Addetto and Ponte does not apply to this table.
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

            // Veicolo maps to Veicoli. It refers to its Cliente and Proprieta through required
            // uuids, copies the client type into TipoCliente, and keeps Driver and Gestore as
            // optional jsonb values.
            modelBuilder.Entity(
                                "Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo",
                                b =>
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

                                    // The plate is required unbounded text. This model declares no
                                    // index or uniqueness on it, so the same Targa may appear on
                                    // more than one row.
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

            // Lavoro comes from the Entities namespace and, unlike the aggregates, has no Version,
            // Deleted or audit columns. It exists only as a child row of a SchedaDiLavoro, reached
            // through SchedaDiLavoroId. It keeps its own copy of Nome and PrezzoUnitario,
            // alongside an optional IdModelloServizio.
            modelBuilder.Entity(
                                "Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro",
                                b =>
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

                                    b.Property<decimal>("PrezzoUnitario")
                                     .HasColumnType("numeric")
                                     .HasColumnName("PrezzoUnitario");

                                    // numeric instead of integer, so fractional quantities such as
                                    // 1.5 are stored exactly, without rounding.
                                    b.Property<decimal>("Quantita")
                                     .HasColumnType("numeric")
                                     .HasColumnName("Quantita");

                                    // There is no IsRequired call because a non-nullable Guid is
                                    // required by EF Core convention anyway. This property is the
                                    // foreign key wired up in the second Lavoro block.
                                    b.Property<Guid>("SchedaDiLavoroId")
                                     .HasColumnType("uuid");

                                    b.Property<string>("Tipo")
                                     .IsRequired()
                                     .HasColumnType("text")
                                     .HasColumnName("Tipo");

                                    b.HasKey("Id");

                                    // An index on the foreign key, so loading the Lavori of one
                                    // scheda, and deleting them with it, finds rows through
                                    // SchedaDiLavoroId instead of scanning the whole Lavori table.
                                    b.HasIndex("SchedaDiLavoroId");

                                    b.ToTable("Lavori");
                                });

            // A second block for the same Lavoro type. EF Core merges it with the properties above
            // into one entity, and this block only adds the relationship.
            modelBuilder.Entity(
                                "Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro",
                                b =>
                                {
                                    // Lavoro has no navigation back to its scheda, which is why
                                    // null is passed, while SchedaDiLavoro exposes the collection
                                    // Lavori. IsRequired means every Lavoro must point at an
                                    // existing SchedaDiLavoro. The Cascade delete rule means that
                                    // deleting a scheda also deletes its Lavori, whereas setting
                                    // its Deleted flag leaves them untouched.
                                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                                     .WithMany("Lavori")
                                     .HasForeignKey("SchedaDiLavoroId")
                                     .OnDelete(DeleteBehavior.Cascade)
                                     .IsRequired();
                                });
        }
    }
}
