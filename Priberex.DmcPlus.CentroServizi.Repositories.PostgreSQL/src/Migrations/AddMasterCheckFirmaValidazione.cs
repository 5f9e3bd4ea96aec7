/*
 * Adds a required jsonb column named FirmaValidazioneChilometri to the MasterCheck table, drops it
 * again when the migration is reverted, and describes the full EF Core model as it stands once
 * that column exists. EF Core calls Up when the database is moved forward past this migration and
 * Down when it is moved back before it. The two methods must stay exact inverses, or repeated
 * up/down cycles leave the schema out of step with the migrations history. BuildTargetModel
 * declares each mapped table and view, with its columns, indexes, keys and the nine parent–child
 * relationships. EF Core keeps it as the model that describes the database after this migration
 * has run. Each method gets its own builder from EF Core and none of them shares state.
 */
using System;
using System.Collections.Immutable;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

#nullable disable
// ReSharper disable once CheckNamespace
namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// Binds the migration to CentroServiziDbContext, so `dotnet ef` and the runtime migrator pick
    /// it up only for that context. EF Core orders migrations by the identifier in the Migration
    /// attribute and writes that identifier to the migrations history table once Up succeeds.
    /// Renaming the identifier after the migration has been applied anywhere makes EF Core see it
    /// as a new, unapplied migration. Applying it again would then fail because the column already
    /// exists.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20210303103954_y112")]
    public class AddMasterCheckFirmaValidazione : Migration
    {
        /// <summary>
        /// Runs inside the migration transaction EF Core opens for the provider. If the ALTER TABLE
        /// fails, for example because the column already exists, the whole migration is rolled back
        /// and its identifier is not recorded as applied.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Adds the column as NOT NULL. On a table that already holds rows, PostgreSQL needs a
            // default to fill the new column, so defaultValueSql supplies one.
            // jsonb_build_object() with no arguments returns the empty JSON object {}, and each
            // pre-existing MasterCheck row gets that value. The column type matches the jsonb
            // mapping declared for the same property in BuildTargetModel. The CLR type argument
            // only tells EF Core which type mapping to use. The SQL that is emitted depends on the
            // explicit type, nullable and defaultValueSql arguments.
            migrationBuilder.AddColumn<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.FirmaAddetto>>(
                name: "FirmaValidazioneChilometri",
                table: "MasterCheck",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");
        }

        /// <summary>
        /// Reverts Up. The values stored in FirmaValidazioneChilometri are lost when this runs,
        /// because DropColumn removes the data together with the column and keeps no copy of it.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Uses the same column name and table name as AddColumn in Up. If either name changes
            // in one method but not the other, the round trip breaks. Down would then try to drop
            // a column that does not exist, and PostgreSQL would reject the statement.
            migrationBuilder.DropColumn(
                name: "FirmaValidazioneChilometri",
                table: "MasterCheck");
        }

        /// <summary>
        /// Describes each entity type, its column types, keys, indexes and relationships as they
        /// are after Up. Entities are named by strings rather than CLR types, so this description
        /// does not depend on the current shape of the domain classes. Changing anything here does
        /// not change the database. Only Up and Down issue SQL. This model is the metadata EF Core
        /// associates with the migration.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // These are model-wide settings from the Npgsql provider. UseIdentityByDefaultColumns
            // makes integer key columns GENERATED BY DEFAULT AS IDENTITY. Every key declared below
            // is a uuid, so none of these tables gets an identity column from it.
            // MaxIdentifierLength 63 follows PostgreSQL's identifier limit. EF Core shortens
            // longer table, column, index and constraint names it builds so that they fit within
            // that limit.
            modelBuilder
                .UseIdentityByDefaultColumns()
                .HasAnnotation("Relational:MaxIdentifierLength", 63)
                .HasAnnotation("ProductVersion", "5.0.0");

            // Declares the Addetti table. Its columns form the set that each aggregate table in
            // this model repeats: a uuid Id, CreatedBy and LastModifiedBy as jsonb, CreationDate
            // and LastModifiedDate as timestamptz, a Deleted flag, DeletedBy and DeletedDate as
            // jsonb, and a Version concurrency token. The other columns, Cognome, Nome, IdCentro,
            // Ruolo and Stato, are specific to this table.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
                {
                    // The Guid primary key maps to PostgreSQL's native uuid type. The value is set
                    // on the CLR side. No database default or identity is configured for it, so an
                    // insert without an Id fails the NOT NULL primary key.
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // IsRequired makes the column NOT NULL. HasMaxLength(50) becomes character
                    // varying(50). PostgreSQL rejects an insert or update whose value is longer
                    // than 50 characters with a "value too long" error; it does not silently
                    // truncate.
                    b.Property<string>("Cognome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // UserInfo is a structured value stored as one jsonb document rather than as
                    // separate columns. IsRequired gives the column a NOT NULL constraint, so each
                    // row must carry a creator document.
                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // NodaTime's ZonedDateTime is mapped to timestamp with time zone through the
                    // Npgsql NodaTime support. PostgreSQL stores only the instant in that type,
                    // not the zone identifier. A value read back therefore keeps the moment in
                    // time, but not the zone it was written with.
                    b.Property<global::NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    // The Deleted flag is a plain non-nullable boolean column. It lives beside the
                    // jsonb DeletedBy and DeletedDate columns. Nothing in this model ties the
                    // three together, for example by a check constraint.
                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    // The optional who-deleted value is wrapped in Maybe and stored as jsonb.
                    // Because the column is NOT NULL, an absent value cannot be SQL NULL. It has
                    // to be written as some JSON value by whatever converter handles Maybe.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Unlike CreationDate, the optional deletion time is stored inside jsonb and
                    // not in a timestamptz column. SQL date comparisons on it therefore need JSON
                    // extraction and a cast first, instead of a direct comparison on the column.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdCentro is a plain uuid column. No relationship is declared for it, so the
                    // database enforces no foreign key to Centri. A row can hold any Guid here,
                    // including one that matches no centre.
                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // Ruolo fits in one character under character varying(1). A two-character
                    // value fails on insert. The set of allowed codes is not constrained at
                    // database level.
                    b.Property<string>("Ruolo")
                        .IsRequired()
                        .HasMaxLength(1)
                        .HasColumnType("character varying(1)")
                        .HasColumnName("Ruolo");

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasMaxLength(1)
                        .HasColumnType("character varying(1)")
                        .HasColumnName("Stato");

                    // Version is a decimal stored as numeric(20,0), which holds integers of up to
                    // 20 digits, enough for the full range of an unsigned 64-bit counter. As a
                    // concurrency token, its original value is added to the WHERE clause of each
                    // UPDATE and DELETE EF Core sends. If another writer changed it first, zero
                    // rows match and SaveChanges throws DbUpdateConcurrencyException.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    // Id is the primary key. PostgreSQL creates a unique B-tree index for it, so
                    // lookups by Id need no extra index.
                    b.HasKey("Id");

                    // Binds the entity to the Addetti table. The table name is plural, while the
                    // entity name is singular.
                    b.ToTable("Addetti");
                });

            // Declares the Centri table. It holds the usual audit and version columns plus
            // CodiceCentro, IdProprieta, contact data and an optional ERP name. Email, NomeErp and
            // Telefono are optional and stored as jsonb. Recapito is required.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // CodiceCentro is unbounded text and NOT NULL. The index declared on it
                    // further down is not unique, so two centres may share the same code as far as
                    // the database is concerned.
                    b.Property<string>("CodiceCentro")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("CodiceCentro");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The optional Email value object is stored as jsonb. Its validation lives in
                    // the value object, not in a database constraint.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Email>>("Email")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdProprieta is a plain uuid with no foreign key. It is indexed below so that
                    // centres can be listed by property without a full table scan.
                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("NomeErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Recapito is not wrapped in Maybe and is NOT NULL. Unlike Email and Telefono,
                    // each centre row must carry a contact document.
                    b.Property<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Recapito>("Recapito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Telefono is an optional string stored inside jsonb, not as text. Filtering
                    // on it in SQL needs JSON operators.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("Telefono")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // A default B-tree index on CodiceCentro. It speeds equality and range lookups
                    // on the code but does not make the code unique.
                    b.HasIndex("CodiceCentro");

                    // A B-tree index on IdProprieta. It supports queries that filter centres by
                    // their property id.
                    b.HasIndex("IdProprieta");

                    b.ToTable("Centri");
                });

            // Declares the Clienti table. A client carries an optional B2B and an optional B2C
            // personal-data document, external CRM and ERP codes with their version strings, a
            // privacy notice, a three-character type and the usual audit and version columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // AnagraficaB2B and AnagraficaB2C are both optional jsonb columns. The
                    // database does not require that exactly one of them is present; any such rule
                    // is up to the domain model.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaClienteB2B>>("AnagraficaB2B")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaClienteB2C>>("AnagraficaB2C")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // CodiceCrm and CodiceErp hold external codes as jsonb. GIN indexes are
                    // declared on both further down, which lets containment queries on them use an
                    // index.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    // CrmVersion and ErpVersion are optional strings stored as jsonb. No index
                    // covers them, so queries filtering on them scan the table.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("CrmVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("ErpVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdCentro has no index here, while IdProprieta does. A query on Clienti that
                    // filters only by centre reads the whole table.
                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    // InformativaPrivacy is required. Every client row must store a privacy-notice
                    // document, even when the other optional fields are absent.
                    b.Property<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.InformativaPrivacy>("InformativaPrivacy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Tipo is capped at three characters. An insert with a longer code is rejected
                    // by PostgreSQL rather than truncated.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnType("character varying(3)")
                        .HasColumnName("Tipo");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // The GIN index method is the Npgsql way to index jsonb. It serves the @>
                    // containment and key-existence operators, for example `WHERE "CodiceCrm" @>
                    // '{...}'`. A plain equality comparison on the whole jsonb value does not use
                    // a GIN index.
                    b.HasIndex("CodiceCrm")
                        .HasMethod("gin");

                    b.HasIndex("CodiceErp")
                        .HasMethod("gin");

                    // A default B-tree index on IdProprieta. It supports listing clients by
                    // property.
                    b.HasIndex("IdProprieta");

                    b.ToTable("Clienti");
                });

            // Declares the ConfigurazioniCentro table. Besides the audit and version columns, it
            // holds two integer day counts and one boolean permission flag. IdCentro is a plain
            // uuid with no index and no unique constraint, so several configuration rows may point
            // at the same centre.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneCentro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // NumeroGiorniFuturi and NumeroGiorniPassati are 32-bit integers. Without a
                    // check constraint, the database accepts negative values. Values are limited
                    // only by the int range of −2147483648 to 2147483647.
                    b.Property<int>("NumeroGiorniFuturi")
                        .HasColumnType("integer");

                    b.Property<int>("NumeroGiorniPassati")
                        .HasColumnType("integer");

                    // This boolean option is NOT NULL. A row created without setting it stores the
                    // CLR default, false.
                    b.Property<bool>("PermettiAssegnazioneLavoriAccettatori")
                        .HasColumnType("boolean");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ConfigurazioniCentro");
                });

            // Declares the ConfigurazioniSistema table. It holds a default MasterCheck template id
            // and a language string next to the audit and version columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneSistema", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdTemplateMasterCheckPredefinito is a required uuid with no foreign key to
                    // TemplateMasterCheck. Deleting the template it names leaves this id pointing
                    // at nothing, and the database raises no error.
                    b.Property<Guid>("IdTemplateMasterCheckPredefinito")
                        .HasColumnType("uuid")
                        .HasColumnName("IdTemplateMasterCheckPredefinito");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Lingua is unbounded, NOT NULL text. The format of the language value is not
                    // constrained here.
                    b.Property<string>("Lingua")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Lingua");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ConfigurazioniSistema");
                });

            // Declares the MarchePneumatici table: a name of up to 50 characters and an integer
            // Ordine, plus the audit and version columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MarcaPneumatico", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // Ordine is a plain integer with no unique index. Two brands may share the
                    // same position, and the order between them is then not defined by this
                    // column.
                    b.Property<int>("Ordine")
                        .HasColumnType("integer");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("MarchePneumatici");
                });

            // Declares the MasterCheck table, including the FirmaValidazioneChilometri column that
            // Up adds. The brake, lamp and tyre checks are required jsonb documents. The
            // individual check rows live in the separate ControlliMasterCheck table, which is
            // linked by the relationship declared at the end.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // ChilometriValidati is a boolean held separately from the jsonb signature.
                    // The database does not require the two to agree.
                    b.Property<bool>("ChilometriValidati")
                        .HasColumnType("boolean");

                    // ControlloFreni, ControlloLampade and ControlloPneumatici are required value
                    // objects, each stored as a whole in one jsonb column. Changing one field in
                    // any of them rewrites that entire column value.
                    b.Property<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ControlloFreni>("ControlloFreni")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ControlloLampade>("ControlloLampade")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ControlloPneumatici>("ControlloPneumatici")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // This is the property Up adds, declared here with the same jsonb type and NOT
                    // NULL. No default value is configured in this model. EF Core therefore writes
                    // the property's value in each INSERT it sends, and the {} default from Up
                    // only fills rows that existed when the migration ran, or inserts that leave
                    // the column out.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.FirmaAddetto>>("FirmaValidazioneChilometri")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdSchedaDiLavoro is a required uuid with no index and no foreign key.
                    // Finding the MasterCheck for a given work order scans the table.
                    b.Property<Guid>("IdSchedaDiLavoro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdSchedaDiLavoro");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Validato and ValidatoConErrori are two independent NOT NULL booleans. All
                    // four combinations, including both set to true, are accepted by the database.
                    b.Property<bool>("Validato")
                        .HasColumnType("boolean");

                    b.Property<bool>("ValidatoConErrori")
                        .HasColumnType("boolean");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("MasterCheck");
                });

            // Declares the ModelliControlloMasterCheck table. It holds reusable check definitions:
            // a category, a work category, a code, a name and text, a type, a state, display
            // flags, an optional negative-outcome definition and an optional value definition.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // Categoria, CategoriaLavoro and Codice are required, unbounded text. Codice
                    // has no index and no unique constraint in this model.
                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<string>("CategoriaLavoro")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("CategoriaLavoro");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // EsitoNegativo is optional and stored as jsonb. The same value-object type is
                    // copied onto each ControlloMasterCheck row as ModelloEsitoNegativo.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Here IdCentro is a Maybe of Identity stored as jsonb, not a uuid as in
                    // Addetti. It cannot back a foreign key or a plain B-tree index. Filtering by
                    // centre needs JSON operators on the column.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // MostraNonVerificabile, MostraPulsantiSiNo and NonModificabile are NOT NULL
                    // booleans. When they are not set on the entity, they are stored as false.
                    b.Property<bool>("MostraNonVerificabile")
                        .HasColumnType("boolean");

                    b.Property<bool>("MostraPulsantiSiNo")
                        .HasColumnType("boolean");

                    // Nome is capped at 50 characters and Testo at 250. An insert that exceeds
                    // either limit fails in PostgreSQL.
                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<bool>("NonModificabile")
                        .HasColumnType("boolean");

                    // Stato is unbounded text here, while Addetti and Ponti cap their Stato at one
                    // character.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Stato");

                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Tipo");

                    // Valore is an optional value definition stored as jsonb. ControlloMasterCheck
                    // keeps a matching ModelloValore column of the same type.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloValoreControlloMasterCheck>>("Valore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliControlloMasterCheck");
                });

            // Declares the ModelliServizio table. It holds service definitions with a code, a
            // name, a description, a work category, a seasonal-change flag, an optional centre
            // reference and an optional unit price.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloServizio", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<bool>("CambioStagionale")
                        .HasColumnType("boolean");

                    b.Property<string>("CategoriaLavoro")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("CategoriaLavoro");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Descrizione allows up to 250 characters. Nome allows 50.
                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

                    // IdCentro is optional and kept as jsonb. The database cannot enforce that it
                    // refers to an existing centre.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // PrezzoUnitario is an optional Importo stored as jsonb. Summing or comparing
                    // prices in SQL needs the amount extracted from the JSON first.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliServizio");
                });

            // Declares the PacchettiServizi table. A package has a code, a name, a description, an
            // optional centre and a list of the services it contains.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.PacchettoServizi", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // Servizi stores the package contents as one jsonb array of Identity values.
                    // Since the entries are inside JSON and no relationship exists, deleting a
                    // referenced service leaves its id in the array.
                    b.Property<global::System.Collections.Immutable.ImmutableList<global::Priberex.DddInfrastructure.Core.Identity>>("Servizi")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("PacchettiServizi");
                });

            // Declares the Ponti table. Each entry has a name of up to 50 characters, a
            // one-character Stato, a required IdCentro and the audit and version columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Ponte", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdCentro is a required uuid with no index. Listing the entries of one centre
                    // scans the table.
                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // Stato fits one character, as in Addetti. Longer values are rejected by
                    // PostgreSQL.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasMaxLength(1)
                        .HasColumnType("character varying(1)")
                        .HasColumnName("Stato");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Ponti");
                });

            // Declares the Proprieta table. Each row holds a code, a VAT-number string and a
            // company name, all as required text.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("CodiceProprieta")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("CodiceProprieta");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // PartitaIva has no unique index. The database accepts two rows with the same
                    // value.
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

            // Declares the SchedeDiLavoro table, the largest aggregate in this model. It holds
            // appointment data, external codes, dates, signatures, the client, centre, template
            // and vehicle ids, notes and status flags. Its child collections, such as work items,
            // tyres and detected problems, live in separate tables linked by SchedaDiLavoroId.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // Appuntamento is an optional jsonb document. SchedaDiLavoroView exposes date
                    // and time as separate typed columns, which must be derived in the view's SQL.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Appuntamento>>("Appuntamento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // CambioStagionale and CambioStagionaleGestito are separate NOT NULL booleans.
                    // The same pattern holds for Vendita and VenditaGestita further down.
                    b.Property<bool>("CambioStagionale")
                        .HasColumnType("boolean");

                    b.Property<bool>("CambioStagionaleGestito")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("CrmVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // DataProssimaRevisione is a NodaTime YearMonth, a month without a day,
                    // wrapped in Maybe and stored as jsonb. PostgreSQL has no native type for a
                    // year and month alone.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::NodaTime.YearMonth>>("DataProssimaRevisione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // DataTermine is an optional LocalDateTime stored as jsonb, whereas
                    // SchedaDiLavoroView maps a DataTermine column as a nullable timestamp.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::NodaTime.LocalDateTime>>("DataTermine")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("ErpVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The signature for moving the record to the to-do vehicles stage is an
                    // optional FirmaAddetto in jsonb. It has the same value-object type as
                    // MasterCheck's new FirmaValidazioneChilometri column.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.FirmaAddetto>>("FirmaSpostamentoInVeicoliDaFare")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdCentro and IdCliente are required uuids. Each gets a B-tree index below,
                    // but no foreign key, so they are not checked against Centri or Clienti.
                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Guid>("IdCliente")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCliente");

                    // IdTemplateMasterCheck is a required uuid with no index and no foreign key to
                    // TemplateMasterCheck.
                    b.Property<Guid>("IdTemplateMasterCheck")
                        .HasColumnType("uuid")
                        .HasColumnName("IdTemplateMasterCheck");

                    // IdVeicolo is optional and therefore kept in jsonb, unlike the uuid
                    // IdCliente. A work order can exist without a vehicle. Looking one up by
                    // vehicle needs JSON operators.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("InformativaPrivacyComunicata")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.IspezioneVeicolo>>("IspezioneVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // KilometriAttuali is an optional value object in jsonb. Its number cannot be
                    // compared in SQL without JSON extraction.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Kilometri>>("KilometriAttuali")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // LavoriEPneumaticiInSolaLettura is stored as a flag on the row. The database
                    // does not derive it from Stato.
                    b.Property<bool>("LavoriEPneumaticiInSolaLettura")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("NoteCliente")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("NoteInterne")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("OrigineErp")
                        .HasColumnType("boolean");

                    // Stato is unbounded text. Nothing at database level restricts it to a fixed
                    // set of values.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Stato");

                    // TipoCliente uses the same character varying(3) width as Clienti.Tipo. That
                    // lets the client type be copied onto the work order without truncation.
                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnType("character varying(3)")
                        .HasColumnName("TipoCliente");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.TipoVeicolo>>("TipoVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Vendita")
                        .HasColumnType("boolean");

                    b.Property<bool>("VenditaGestita")
                        .HasColumnType("boolean");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // GIN indexes on the jsonb CodiceCrm and CodiceErp columns speed up @>
                    // containment searches by external code.
                    b.HasIndex("CodiceCrm")
                        .HasMethod("gin");

                    b.HasIndex("CodiceErp")
                        .HasMethod("gin");

                    // B-tree indexes on IdCentro and IdCliente support listing work orders per
                    // centre and per client.
                    b.HasIndex("IdCentro");

                    b.HasIndex("IdCliente");

                    b.ToTable("SchedeDiLavoro");
                });

            // Declares the TemplateMasterCheck table. A template has a code, a name, a state, an
            // optional centre and its check definitions.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

                    // The template's checks are kept as one jsonb array of value objects. They are
                    // not rows in their own table, so changing one check rewrites the whole array.
                    // A MasterCheck instead stores its checks in ControlliMasterCheck rows.
                    b.Property<global::System.Collections.Immutable.ImmutableList<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloControlloTemplateMasterCheck>>("Controlli")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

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

            // Declares the TemplateModelliServizi table. It holds a required IdCentro and a jsonb
            // list of service definitions, plus the audit and version columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateModelliServizi", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Modelli is a required jsonb array. An empty template stores an empty array
                    // rather than NULL, since the column is NOT NULL.
                    b.Property<global::System.Collections.Immutable.ImmutableList<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloServizioTemplateModelliServizi>>("Modelli")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("TemplateModelliServizi");
                });

            // Declares the UtentiApi table. Each row holds a username with a unique index, a
            // password string, an enabled flag, a culture, a display name, an email, optional
            // centre and property ids, an optional reset token and an optional last-access time.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.UtenteApi", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // Abilitato is a NOT NULL boolean. A user row created without it set stores
                    // false.
                    b.Property<bool>("Abilitato")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    // Culture is required text. Its format is not checked by the database.
                    b.Property<string>("Culture")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Culture");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Denominazione is capped at 128 characters. Inserts with longer names fail in
                    // PostgreSQL.
                    b.Property<string>("Denominazione")
                        .IsRequired()
                        .HasMaxLength(128)
                        .HasColumnType("character varying(128)");

                    b.Property<string>("Email")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Email");

                    // IdCentro and IdProprieta are both optional jsonb identities. The database
                    // does not require either of them to be present.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdProprieta")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Password")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Password");

                    // ResetPasswordToken is an optional value object in jsonb. The column is NOT
                    // NULL, so "no token" is represented inside the JSON value.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ResetPasswordToken>>("ResetPasswordToken")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // UltimoAccesso is an optional NodaTime LocalDateTime stored as jsonb. It
                    // carries no time-zone information.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::NodaTime.LocalDateTime>>("UltimoAccesso")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Username")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Username");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // The unique index makes PostgreSQL reject a second row with the same
                    // Username. Text comparison under a deterministic collation is case-sensitive,
                    // so "Admin" and "admin" count as different usernames.
                    b.HasIndex("Username")
                        .IsUnique();

                    b.ToTable("UtentiApi");
                });

            // Declares the Veicoli table. Each vehicle has a plate, a type, a client type,
            // required centre, client and property ids, optional driver, manager and
            // vehicle-information documents, and external CRM and ERP codes with their versions.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("CrmVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Driver and Gestore are optional personal-data value objects, each kept in
                    // its own jsonb column.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaPersona>>("Driver")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("ErpVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaGestore>>("Gestore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdCentro is required but not indexed, while IdCliente and IdProprieta get
                    // indexes further down.
                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Guid>("IdCliente")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCliente");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.InformazioniVeicolo>>("Informazioni")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Targa is required text. The index on it further down is not unique, so two
                    // vehicles may carry the same plate as far as the database is concerned.
                    b.Property<string>("Targa")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Targa");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Tipo");

                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnType("character varying(3)")
                        .HasColumnName("TipoCliente");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // GIN indexes on the jsonb external-code columns, as in Clienti and
                    // SchedeDiLavoro.
                    b.HasIndex("CodiceCrm")
                        .HasMethod("gin");

                    b.HasIndex("CodiceErp")
                        .HasMethod("gin");

                    b.HasIndex("IdCliente");

                    b.HasIndex("IdProprieta");

                    // A B-tree index on Targa. It serves exact-match plate lookups.
                    // Case-insensitive or ILIKE searches do not use it.
                    b.HasIndex("Targa");

                    b.ToTable("Veicoli");
                });

            // Declares ControlliMasterCheck, the child rows of a MasterCheck. Each row stores a
            // check's category, code, text, type, order, flags, outcome, and copies of the
            // negative-outcome and value definitions it was created from. There are no audit or
            // Version columns here, so concurrent edits to a single check row are not detected by
            // a token on the row itself.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("CategoriaControllo")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("CategoriaControllo");

                    b.Property<string>("CategoriaLavoro")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("CategoriaLavoro");

                    // CodiceControllo has no IsRequired call, so the column is nullable. It is the
                    // only string property of this entity that may be NULL.
                    b.Property<string>("CodiceControllo")
                        .HasColumnType("text");

                    // Esito is the optional recorded outcome in jsonb. A check that has not yet
                    // been answered stores the Maybe's empty form, not SQL NULL.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoControlloMasterCheck>>("Esito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // MasterCheckId is a non-nullable Guid, so the relationship declared at the
                    // end is required. A check row cannot exist without a parent MasterCheck.
                    b.Property<Guid>("MasterCheckId")
                        .HasColumnType("uuid");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("ModelloEsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloValoreControlloMasterCheck>>("ModelloValore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("MostraNonVerificabile")
                        .HasColumnType("boolean");

                    b.Property<bool>("MostraPulsantiSiNo")
                        .HasColumnType("boolean");

                    // Obbligatorio is a NOT NULL boolean. The database does not enforce that
                    // mandatory checks carry an Esito.
                    b.Property<bool>("Obbligatorio")
                        .HasColumnType("boolean");

                    // Ordine has no unique index scoped to MasterCheckId. Two checks of the same
                    // MasterCheck may share a position.
                    b.Property<int>("Ordine")
                        .HasColumnType("integer");

                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

                    // Tipo is limited to two characters. ModelliControlloMasterCheck stores its
                    // Tipo as unbounded text, so a longer type there cannot be copied into this
                    // column without an error.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasMaxLength(2)
                        .HasColumnType("character varying(2)")
                        .HasColumnName("Tipo");

                    b.HasKey("Id");

                    // A B-tree index on the foreign key. It serves loading a MasterCheck's checks
                    // and the cascade delete from MasterCheck.
                    b.HasIndex("MasterCheckId");

                    b.ToTable("ControlliMasterCheck");

                    // Sets the PostgreSQL table comment to this text. EF Core does not change how
                    // it loads data because of a table comment.
                    b.HasComment("AutomaticEagerLoading");
                });

            // Declares Lavori, the work items of a SchedaDiLavoro. Each row holds a category, an
            // optional ERP category and article code, a description, a done flag with an optional
            // signature, optional assigned worker, bridge and template ids, an optional ERP row
            // number, price and quantity, and the parent link.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<bool>("CambioStagionale")
                        .HasColumnType("boolean");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("CategoriaErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceArticolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Descrizione allows up to 100 characters in this table, while LavoroView
                    // declares its Descrizione as character varying(50).
                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<bool>("Eseguito")
                        .HasColumnType("boolean");

                    // FirmaEsecuzione is optional jsonb. The database does not require it to be
                    // present when Eseguito is true.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.FirmaAddetto>>("FirmaEsecuzione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The assigned worker, bridge and template references are optional Identity
                    // values in jsonb. None of them is a foreign key, so the database does not
                    // check them against Addetti, Ponti or the service templates.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdModelloLavoro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdPonteAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // NumeroRigaErp is an optional int kept in jsonb. It is absent for work items
                    // without an ERP row.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<int>>("NumeroRigaErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // SchedaDiLavoroId is a nullable uuid, which makes the relationship optional.
                    // A row with NULL here belongs to no work order and is not removed by the
                    // cascade delete.
                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    // A GIN index on the jsonb article code. It supports containment searches for
                    // work items by article.
                    b.HasIndex("CodiceArticolo")
                        .HasMethod("gin");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("Lavori");

                    b.HasComment("AutomaticEagerLoading");
                });

            // Declares LavoriAddizionali. Its columns match Lavori except that there are no ERP
            // fields, and a required IdProblemaRilevato links the item to a detected problem.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAddizionale", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<bool>("Eseguito")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.FirmaAddetto>>("FirmaEsecuzione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdModelloLavoro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdPonteAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdProblemaRilevato is a required uuid with no foreign key and no index. It
                    // is not checked against ProblemiRilevati.
                    b.Property<Guid>("IdProblemaRilevato")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProblemaRilevato");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("LavoriAddizionali");

                    b.HasComment("AutomaticEagerLoading");
                });

            // Declares LavoriAggiuntiDalTecnico. Its column set matches LavoriAddizionali without
            // IdProblemaRilevato, and it has the same optional parent link and cascade.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAggiuntoDalTecnico", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<bool>("Eseguito")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.FirmaAddetto>>("FirmaEsecuzione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdModelloLavoro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdPonteAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("LavoriAggiuntiDalTecnico");

                    b.HasComment("AutomaticEagerLoading");
                });

            // Declares PneumaticiInDeposito, tyres held for a work order. Each row holds a
            // category, a brand id with a copied brand name, a required size, optional codes,
            // model, position, rim type, location, wear and destination, and a used flag.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInDeposito", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // Cai and Dot are optional strings in jsonb. They are not indexed, so
                    // searching tyres by these codes scans the table.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("Cai")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    // Destinazione here is an optional value object in jsonb, while
                    // PneumaticiSmontati keeps Destinazione as required text.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.DestinazionePneumaticoSmontato>>("Destinazione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("Dot")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdMarca is a uuid with no foreign key. NomeMarca keeps a copy of the brand
                    // name, capped at 50 characters like MarchePneumatici.Nome, so renaming a
                    // brand does not change stored tyre rows.
                    b.Property<Guid>("IdMarca")
                        .HasColumnType("uuid")
                        .HasColumnName("IdMarca");

                    // Misura is required and not wrapped in Maybe. Each tyre row must carry a size
                    // document.
                    b.Property<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.MisuraPneumatico>("Misura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("Modello")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("NomeMarca")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.PosizionePneumatico>>("Posizione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.TipoCerchioPneumatico>>("TipoCerchio")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("Ubicazione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.UsuraPneumatico>>("Usura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Utilizzato is a NOT NULL boolean that defaults to false when not set on the
                    // entity.
                    b.Property<bool>("Utilizzato")
                        .HasColumnType("boolean");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("PneumaticiInDeposito");

                    b.HasComment("AutomaticEagerLoading");
                });

            // Declares PneumaticiInUso, the tyres on the vehicle. It differs from the deposit
            // table by an optional IdLavoro, a Nuovo flag and a required text Posizione. It has no
            // destination, rim type or location.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInUso", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("Cai")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("Dot")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdLavoro is an optional Identity in jsonb. It is not a foreign key to
                    // Lavori.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdLavoro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdMarca")
                        .HasColumnType("uuid")
                        .HasColumnName("IdMarca");

                    b.Property<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.MisuraPneumatico>("Misura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("Modello")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("NomeMarca")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<bool>("Nuovo")
                        .HasColumnType("boolean");

                    // Posizione is required text here. PneumaticiInDeposito keeps its position as
                    // an optional jsonb value object.
                    b.Property<string>("Posizione")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Posizione");

                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.UsuraPneumatico>>("Usura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("PneumaticiInUso");

                    b.HasComment("AutomaticEagerLoading");
                });

            // Declares PneumaticiSmontati, removed tyres. It has a required text destination and
            // position, an optional IdLavoro, and optional rim type, location and wear.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoSmontato", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("Cai")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    // Destinazione is required text. A removed tyre must always record where it
                    // goes, and the set of values is not constrained by the database.
                    b.Property<string>("Destinazione")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Destinazione");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("Dot")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdLavoro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdMarca")
                        .HasColumnType("uuid")
                        .HasColumnName("IdMarca");

                    b.Property<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.MisuraPneumatico>("Misura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("Modello")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("NomeMarca")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<string>("Posizione")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Posizione");

                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.TipoCerchioPneumatico>>("TipoCerchio")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("Ubicazione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.UsuraPneumatico>>("Usura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("PneumaticiSmontati");

                    b.HasComment("AutomaticEagerLoading");
                });

            // Declares PneumaticiVenduti, sold tyres. Each row has a required IdLavoro, a Montato
            // flag, a size, a brand and optional codes and model.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoVenduto", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("Cai")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("Dot")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdLavoro is a required uuid here, unlike the optional jsonb IdLavoro of
                    // PneumaticiInUso and PneumaticiSmontati. It has no foreign key, so it is not
                    // checked against Lavori.
                    b.Property<Guid>("IdLavoro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdLavoro");

                    b.Property<Guid>("IdMarca")
                        .HasColumnType("uuid")
                        .HasColumnName("IdMarca");

                    b.Property<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.MisuraPneumatico>("Misura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("Modello")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Montato is a NOT NULL boolean that stores false unless set.
                    b.Property<bool>("Montato")
                        .HasColumnType("boolean");

                    b.Property<string>("NomeMarca")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("PneumaticiVenduti");

                    b.HasComment("AutomaticEagerLoading");
                });

            // Declares ProblemiRilevati, the problems detected on a work order. Each row holds an
            // optional check code, the check descriptions, a list of problem descriptions, an
            // optional link to the check, an optional position, a required answer, the check type
            // and an optional tyre type.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ProblemaRilevato", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // CodiceControllo has no IsRequired call and is therefore nullable text.
                    b.Property<string>("CodiceControllo")
                        .HasColumnType("text");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("DescrizionePosizioneControllo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // DescrizioneTipologiaControllo is required text with no column name override.
                    // It takes the property name by convention.
                    b.Property<string>("DescrizioneTipologiaControllo")
                        .IsRequired()
                        .HasColumnType("text");

                    // DescrizioniProblemiRilevati is a required jsonb array. A problem with no
                    // descriptions stores an empty array, not NULL.
                    b.Property<global::System.Collections.Immutable.ImmutableList<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.DescrizioneProblemaRilevato>>("DescrizioniProblemiRilevati")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdControlloMasterCheck optionally refers to a ControlliMasterCheck row
                    // through jsonb. There is no foreign key, so deleting that check leaves this
                    // reference in place.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdControlloMasterCheck")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.PosizioneProblema>>("Posizione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Risposta is required text whose values are not constrained by the database.
                    b.Property<string>("Risposta")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Risposta");

                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<string>("TipoModelloControlloMasterCheck")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("TipoModelloControlloMasterCheck");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.TipologiaPneumatico>>("TipoPneumatico")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("ProblemiRilevati");

                    b.HasComment("AutomaticEagerLoading");
                });

            // ClienteView is mapped to the ViewClienti database view. Migrations do not create or
            // alter objects mapped with ToView, so the view's SQL must be kept in step with these
            // column declarations separately.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.ClienteView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // The contact and location columns are declared NOT NULL. EF Core will fail to
                    // materialise a row if the view returns NULL for one of them.
                    b.Property<string>("Cellulare")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Comune")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Denominazione")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Email")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<string>("Provincia")
                        .IsRequired()
                        .HasColumnType("text");

                    // Tipo keeps the same character varying(3) width as Clienti.Tipo.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnType("character varying(3)")
                        .HasColumnName("Tipo");

                    b.HasKey("Id");

                    // ToView marks this as read-only query data for migrations. The HasKey above
                    // still lets EF Core track rows by Id when the view is queried.
                    b.ToView("ViewClienti");
                });

            // LavoroAddizionaleView is mapped to ViewLavoriAddizionali. It flattens the additional
            // work items with the assigned worker and bridge names, an execution date and prices.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.LavoroAddizionaleView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // AddettoAssegnato, AddettoEsecuzione and PonteAssegnato are required strings,
                    // so the view must return a non-NULL value, such as an empty string, when
                    // nothing is assigned.
                    b.Property<string>("AddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("AddettoEsecuzione")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // DataEsecuzione is a nullable NodaTime LocalDateTime mapped to timestamp
                    // without time zone. A missing date arrives as SQL NULL and becomes null.
                    b.Property<global::NodaTime.LocalDateTime?>("DataEsecuzione")
                        .HasColumnType("timestamp");

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<bool>("Eseguito")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdPonteAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("PonteAssegnato")
                        .IsRequired()
                        .HasColumnType("text");

                    // PrezzoComplessivo is a nullable decimal on numeric with no precision or
                    // scale. PostgreSQL keeps whatever precision the view's expression produces.
                    b.Property<decimal?>("PrezzoComplessivo")
                        .HasColumnType("numeric");

                    b.Property<decimal?>("PrezzoUnitario")
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.ToView("ViewLavoriAddizionali");
                });

            // LavoroAggiuntoDalTecnicoView is mapped to ViewLavoriAggiuntiDalTecnico. It has the
            // same column set as LavoroAddizionaleView, over the technician-added work items.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.LavoroAggiuntoDalTecnicoView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("AddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("AddettoEsecuzione")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // DataEsecuzione is nullable and mapped to timestamp. Its value must come from
                    // the view's SQL, since the base table has only the jsonb signature.
                    b.Property<global::NodaTime.LocalDateTime?>("DataEsecuzione")
                        .HasColumnType("timestamp");

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<bool>("Eseguito")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdPonteAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("PonteAssegnato")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<decimal?>("PrezzoComplessivo")
                        .HasColumnType("numeric");

                    b.Property<decimal?>("PrezzoUnitario")
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.ToView("ViewLavoriAggiuntiDalTecnico");
                });

            // LavoroView is mapped to ViewLavori. It has the additional-work columns plus the ERP
            // category, article code and ERP row number kept as jsonb.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.LavoroView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("AddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("AddettoEsecuzione")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<string>>("CategoriaErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceArticolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::NodaTime.LocalDateTime?>("DataEsecuzione")
                        .HasColumnType("timestamp");

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<bool>("Eseguito")
                        .HasColumnType("boolean");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdPonteAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<int>>("NumeroRigaErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("PonteAssegnato")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<decimal?>("PrezzoComplessivo")
                        .HasColumnType("numeric");

                    // Here PrezzoUnitario is a nullable decimal on numeric, so the view must
                    // return a plain number, not the jsonb Importo stored in Lavori.
                    b.Property<decimal?>("PrezzoUnitario")
                        .HasColumnType("numeric");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.ToView("ViewLavori");
                });

            // ModelloControlloTemplateMasterCheckView is mapped to
            // ViewModelliControlloTemplateMasterCheck. It exposes check definitions together with
            // the TemplateId they belong to.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.ModelloControlloTemplateMasterCheckView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("MostraNonVerificabile")
                        .HasColumnType("boolean");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Stato");

                    // TemplateId is a required uuid. The view must return one for each row it
                    // exposes.
                    b.Property<Guid>("TemplateId")
                        .HasColumnType("uuid")
                        .HasColumnName("TemplateId");

                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Tipo");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloValoreControlloMasterCheck>>("Valore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.ToView("ViewModelliControlloTemplateMasterCheck");
                });

            // ModelloServizioView is mapped to ViewModelliServizi. It exposes service definitions
            // with the id and the centre of the TemplateModelliServizi row they come from.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.ModelloServizioView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<bool>("CambioStagionale")
                        .HasColumnType("boolean");

                    b.Property<string>("CategoriaLavoro")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("CategoriaLavoro");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdCentroTemplateModelliServizi and IdTemplateModelliServizi are required
                    // uuids, while IdCentro stays an optional jsonb Identity as in
                    // ModelliServizio.
                    b.Property<Guid>("IdCentroTemplateModelliServizi")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentroTemplateModelliServizi");

                    b.Property<Guid>("IdTemplateModelliServizi")
                        .HasColumnType("uuid")
                        .HasColumnName("IdTemplateModelliServizi");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.ToView("ViewModelliServizi");
                });

            // SchedaDiLavoroView is mapped to ViewSchedeDiLavoro. It feeds work-order lists with
            // the client, vehicle, worker and bridge names, appointment date and time, work
            // descriptions and problem counts alongside the stored work-order fields.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.SchedaDiLavoroView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // AnalisiVeicolo carries the same value-object type as
                    // SchedeDiLavoro.IspezioneVeicolo under a different name. The view's SQL has
                    // to alias the column accordingly.
                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.IspezioneVeicolo>>("AnalisiVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Appuntamento>>("Appuntamento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("CambioStagionale")
                        .HasColumnType("boolean");

                    b.Property<bool>("CambioStagionaleGestito")
                        .HasColumnType("boolean");

                    // CognomeAddettoAssegnato, NomeAddettoAssegnato, PonteAssegnato, Targa and
                    // TipoVeicolo are nullable strings. A work order with no worker, bridge or
                    // vehicle can return NULL for these without breaking materialisation.
                    b.Property<string>("CognomeAddettoAssegnato")
                        .HasColumnType("text");

                    // DataAppuntamento maps a nullable LocalDate to date and OraAppuntamento a
                    // nullable LocalTime to time. Splitting them lets the list be sorted and
                    // filtered by day and time with ordinary SQL comparisons.
                    b.Property<global::NodaTime.LocalDate?>("DataAppuntamento")
                        .HasColumnType("date");

                    b.Property<global::NodaTime.LocalDateTime?>("DataTermine")
                        .HasColumnType("timestamp");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<string>("DenominazioneCliente")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("DescrizioneLavori")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("DescrizioneVeicolo")
                        .IsRequired()
                        .HasColumnType("text");

                    // DescrizioniLavori is a jsonb array read as IEnumerable of string.
                    // DescrizioneLavori, a single text, sits beside it, so the view must supply
                    // both forms.
                    b.Property<global::System.Collections.Generic.IEnumerable<string>>("DescrizioniLavori")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdAddettoAssegnato and IdPonteAssegnato are nullable uuids here, not the
                    // Maybe jsonb ids used in Lavori, so the view must extract them from the JSON
                    // or return NULL.
                    b.Property<Guid?>("IdAddettoAssegnato")
                        .HasColumnType("uuid");

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Guid>("IdCliente")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCliente");

                    b.Property<Guid?>("IdPonteAssegnato")
                        .HasColumnType("uuid");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DddInfrastructure.Core.Identity>>("IdVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.InformazioniVeicolo>>("InformazioniVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Kilometri>>("KilometriAttuali")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("LavoriEPneumaticiInSolaLettura")
                        .HasColumnType("boolean");

                    b.Property<string>("NomeAddettoAssegnato")
                        .HasColumnType("text");

                    b.Property<global::Priberex.DddInfrastructure.Core.Maybe<global::Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("NoteCliente")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // NumeroLavori and the three problem counts are NOT NULL integers. The view
                    // must return 0 rather than NULL for a work order with no items.
                    b.Property<int>("NumeroLavori")
                        .HasColumnType("integer");

                    b.Property<int>("NumeroProblemiRilevati")
                        .HasColumnType("integer");

                    b.Property<int>("NumeroProblemiRilevatiDaGestire")
                        .HasColumnType("integer");

                    b.Property<int>("NumeroProblemiRilevatiGestiti")
                        .HasColumnType("integer");

                    b.Property<global::NodaTime.LocalTime?>("OraAppuntamento")
                        .HasColumnType("time");

                    b.Property<bool>("OrigineErp")
                        .HasColumnType("boolean");

                    b.Property<string>("PonteAssegnato")
                        .HasColumnType("text");

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Stato");

                    b.Property<string>("Targa")
                        .HasColumnType("text");

                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnType("character varying(3)")
                        .HasColumnName("TipoCliente");

                    b.Property<string>("TipoVeicolo")
                        .HasColumnType("text");

                    b.Property<bool>("Vendita")
                        .HasColumnType("boolean");

                    b.Property<bool>("VenditaGestita")
                        .HasColumnType("boolean");

                    b.HasKey("Id");

                    b.ToView("ViewSchedeDiLavoro");
                });

            // VeicoloView is mapped to ViewVeicoli. It lists vehicles with client, driver and
            // manager names, make and model text, and ids, all declared NOT NULL.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.VeicoloView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("DenominazioneCliente")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("DenominazioneDriver")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("DenominazioneGestore")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<Guid>("IdCliente")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCliente");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<string>("Marca")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Modello")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Targa")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Targa");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Tipo");

                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnType("character varying(3)")
                        .HasColumnName("TipoCliente");

                    b.HasKey("Id");

                    b.ToView("ViewVeicoli");
                });

            // The relationships are declared after all entity types exist, since each HasOne names
            // its principal entity by string. There are nine of them. Each one links a child table
            // to MasterCheck or to SchedaDiLavoro, and no other table has a foreign key in this
            // model.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    // The null navigation argument means ControlloMasterCheck has no property
                    // pointing back to its MasterCheck. WithMany names the Controlli collection on
                    // the parent. IsRequired together with Cascade makes PostgreSQL delete a
                    // MasterCheck's check rows when the MasterCheck row is deleted.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                        .WithMany("Controlli")
                        .HasForeignKey("MasterCheckId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // An optional relationship on the nullable SchedaDiLavoroId. Cascade still applies, so
            // deleting a work order deletes each Lavori row linked to it. Rows with a NULL link
            // are untouched.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("Lavori")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Same shape as the Lavori link. Deleting a work order removes its LavoriAddizionali
            // rows through the cascade.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAddizionale", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("LavoriAddizionali")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Technician-added work items follow the same optional, cascading link to
            // SchedaDiLavoro.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAggiuntoDalTecnico", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("LavoriAggiuntiDalTecnico")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deposit tyres are deleted with their work order through the optional cascading
            // foreign key.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInDeposito", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("PneumaticiInDeposito")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Tyres in use are linked by the same optional foreign key and are removed by the
            // cascade when their work order is deleted.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInUso", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("PneumaticiInUso")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Removed tyres follow the same optional cascading link to SchedaDiLavoro.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoSmontato", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("PneumaticiSmontati")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Sold tyres are deleted with their work order. Their required IdLavoro is not part of
            // this relationship and is not checked.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoVenduto", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("PneumaticiVenduti")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Detected problems are linked to the work order by SchedaDiLavoroId and cascade with
            // it. Their IdControlloMasterCheck reference sits in jsonb and has no foreign key.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ProblemaRilevato", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("ProblemiRilevati")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Declares the Controlli navigation of MasterCheck. It pairs with the
            // WithMany("Controlli") call above so that both ends of the relationship refer to the
            // same collection.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
                {
                    b.Navigation("Controlli");
                });

            // Lists the eight child collections of SchedaDiLavoro. Each name must match the string
            // passed to WithMany in the relationships above. A mismatch would describe an extra
            // navigation that no relationship uses.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
                {
                    b.Navigation("Lavori");

                    b.Navigation("LavoriAddizionali");

                    b.Navigation("LavoriAggiuntiDalTecnico");

                    b.Navigation("PneumaticiInDeposito");

                    b.Navigation("PneumaticiInUso");

                    b.Navigation("PneumaticiSmontati");

                    b.Navigation("PneumaticiVenduti");

                    b.Navigation("ProblemiRilevati");
                });
#pragma warning restore 612, 618
        }
    }
}
