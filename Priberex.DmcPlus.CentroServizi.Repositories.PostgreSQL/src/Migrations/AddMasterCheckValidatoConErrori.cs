/*
 * Adds a non-null boolean column, ValidatoConErrori, to the MasterCheck table, and removes it
 * again when the database is migrated back. Up and Down are the only parts that issue SQL. EF Core
 * runs Up when this migration is applied and Down when the database is rolled back past it.
 * BuildTargetModel issues no SQL: it rebuilds the whole model of CentroServiziDbContext as it
 * stands after Up, covering nineteen tables, their keys and indexes, and the two foreign keys
 * between them. The table name and the column name are repeated as literal strings in Up, Down and
 * the target model, so they must be changed together.
 */
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// DbContext binds this migration to CentroServiziDbContext, so only that context's migrator
    /// applies it. The Migration identifier is the key EF Core uses to order migrations and to
    /// record them in its history table once applied. If the string changes, a database that
    /// already holds the column would see this as a new, unapplied migration and try to add the
    /// column a second time.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20201204122513_s71")]
    public class AddMasterCheckValidatoConErrori : Migration
    {
        /// <summary>
        /// Forward step. It assumes the MasterCheck table exists and has no ValidatoConErrori
        /// column. Running Up against a table that already has the column fails in PostgreSQL with
        /// a duplicate-column error.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A NOT NULL column with no default cannot be added to a PostgreSQL table that already
            // has rows, because those rows would have no value. The default of false avoids this
            // and fills every existing row. For example, if three MasterCheck rows exist before
            // the migration, all three read ValidatoConErrori = false afterwards. The default also
            // stays on the column for later inserts that leave the column out.
            migrationBuilder.AddColumn<bool>("ValidatoConErrori", "MasterCheck", nullable: false, defaultValue: false);
        }

        /// <summary>
        /// Reverse step. It undoes exactly what Up added and touches no other column of
        /// MasterCheck.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored flag. Running Up again brings the column
            // back as false on all rows, so any row that was true before the rollback does not
            // recover its value.
            migrationBuilder.DropColumn("ValidatoConErrori", "MasterCheck");
        }

        /// <summary>
        /// Describes the entity model as it is once Up has run; EF Core exposes it as this
        /// migration's target model. Entities are named by string and column types are spelled out,
        /// so this block does not depend on the current domain classes. Each entity is configured
        /// in its own lambda, where b is that entity's builder.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // IdentityByDefaultColumn is the Npgsql value-generation strategy for integer key
            // columns. Every key declared below is a uuid, so it selects no identity column here.
            // MaxIdentifierLength 63 matches PostgreSQL's identifier limit. EF Core shortens any
            // key, index or constraint name it builds that would exceed 63 characters, so the
            // server does not silently truncate it.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // The Addetti table. Its audit and soft-delete columns (CreatedBy, CreationDate,
            // Deleted, DeletedBy, DeletedDate, LastModifiedBy, LastModifiedDate, Version) appear
            // with the same types on every aggregate table below.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
                {
                    // Primary key column. It is mapped explicitly to uuid, as it is on all
                    // nineteen tables in this model.
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // The column type and HasMaxLength both say 50, and they must be kept in step.
                    // PostgreSQL rejects a 51-character surname with a value-too-long error
                    // instead of storing a shortened value.
                    b.Property<string>("Cognome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // Creator information is stored as a jsonb document and not as separate
                    // columns. IsRequired makes the column NOT NULL, so every row must carry a
                    // creator.
                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // PostgreSQL stores timestamp with time zone as an instant normalised to UTC.
                    // The zone carried by a ZonedDateTime is therefore not kept by the column, and
                    // a value read back reflects only the instant.
                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    // Soft-delete flag. Setting it only updates the row, so the rows of dependent
                    // tables stay in place. Only deleting the row itself fires the cascade rules
                    // declared at the end of the model.
                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    // A Maybe is stored in jsonb under a NOT NULL constraint. A Maybe with no
                    // value must therefore still be written as some JSON value, never as SQL NULL.
                    // The same holds for every Maybe column below.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Unlike CreationDate, the deletion time is a Maybe of ZonedDateTime kept in
                    // jsonb, so it is stored as JSON and not as a timestamptz column. PostgreSQL
                    // timestamp operators cannot be applied to it directly.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The centre reference is a plain uuid with no foreign key declared in this
                    // model, so the database does not check that it points at an existing Centri
                    // row.
                    b.Property<System.Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // Role is a single-character code. Any value longer than one character is
                    // rejected by the varchar(1) limit.
                    b.Property<string>("Ruolo")
                        .IsRequired()
                        .HasColumnName("Ruolo")
                        .HasColumnType("character varying(1)")
                        .HasMaxLength(1);

                    // Status uses the same single-character limit as Ruolo.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("character varying(1)")
                        .HasMaxLength(1);

                    // Optimistic concurrency token. EF Core puts the originally loaded Version
                    // into the WHERE clause of each UPDATE and DELETE, and throws a concurrency
                    // exception when no row matches. numeric(20,0) holds whole numbers of up to 20
                    // digits, at most 99999999999999999999. Because the scale is zero, a
                    // fractional value would be rounded by PostgreSQL.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    // Single-column primary key on Id. This gives the table its primary-key
                    // constraint and the unique index that comes with it.
                    b.HasKey("Id");

                    // Table name in PostgreSQL. Any raw SQL or later migration that refers to this
                    // table must use this exact name.
                    b.ToTable("Addetti");
                });

            // The Centri table. It is built from the same audit, soft-delete and Version columns
            // as Addetti, plus a code, an owner reference and contact data.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // The centre code has no length limit and no unique index. Two centres may
                    // share a code unless code outside this model prevents it.
                    b.Property<string>("CodiceCentro")
                        .IsRequired()
                        .HasColumnName("CodiceCentro")
                        .HasColumnType("text");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The owner reference is a plain uuid. It is indexed below but has no foreign
                    // key, so a Proprieta that has been hard-deleted leaves this value dangling.
                    b.Property<System.Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Contact data is one required jsonb document, not a Maybe. Every centre row
                    // must store a Recapito value.
                    b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Recapito>("Recapito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // A default btree index. It speeds up equality lookups by code and allows
                    // duplicates.
                    b.HasIndex("CodiceCentro");

                    // A btree index on the owner reference, which supports finding all centres of
                    // one Proprieta.
                    b.HasIndex("IdProprieta");

                    b.ToTable("Centri");
                });

            // The Clienti table. A customer holds optional B2B and B2C personal data, external CRM
            // and ERP codes with their versions, and references to a centre and an owner.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // The privacy acceptance is a Maybe in jsonb, so a customer row may exist
                    // before any acceptance is recorded.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.InformativaPrivacy>>("AccettazionePrivacy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The B2B and B2C data are two separate optional documents. The schema neither
                    // requires one of them nor stops both from being filled.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaClienteB2B>>("AnagraficaB2B")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaClienteB2C>>("AnagraficaB2C")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The external CRM code is a Maybe of CodiceEsterno kept in jsonb, and it is
                    // searched through the GIN index declared below.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    // The CRM version is a Maybe of string stored as jsonb, not as text. An absent
                    // version is therefore a JSON value and not SQL NULL.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("CrmVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("ErpVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<System.Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    // The owner reference is a plain uuid. Only IdProprieta is indexed on this
                    // table, so lookups by IdCentro have no index of their own.
                    b.Property<System.Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Customer type is limited to three characters by varchar(3). SchedeDiLavoro
                    // and Veicoli use the same limit on their TipoCliente columns.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("character varying(3)")
                        .HasMaxLength(3);

                    // Same numeric(20,0) concurrency token as the other aggregate tables. A stale
                    // Version makes an update affect zero rows and fail.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // A GIN index on a jsonb column supports PostgreSQL's containment (@>) and
                    // key-existence operators, which a plain btree index cannot serve. Queries
                    // that match part of the CodiceCrm document can use it.
                    b.HasIndex("CodiceCrm")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    // Same GIN indexing for the ERP code, so the two external codes can be
                    // searched independently.
                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("IdProprieta");

                    b.ToTable("Clienti");
                });

            // The ConfigurazioniCentro table. It holds per-centre settings: a centre reference and
            // two day counts, alongside the usual audit columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneCentro", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The centre reference is a plain uuid with no unique index. The schema does
                    // not enforce one configuration per centre.
                    b.Property<System.Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // A PostgreSQL integer is 32-bit signed, so each day count ranges from
                    // −2147483648 to 2147483647. The schema places no lower bound at zero on
                    // either column.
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

            // The ConfigurazioniSistema table. It stores a language code and a default
            // master-check template reference.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneSistema", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // A Guid property is non-nullable, so this column is NOT NULL. A system
                    // configuration row always carries a template id, though no foreign key checks
                    // that the template exists.
                    b.Property<System.Guid>("IdTemplateMasterCheckPredefinito")
                        .HasColumnName("IdTemplateMasterCheckPredefinito")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // The language is free text with no length limit. IsRequired only excludes
                    // NULL, so an empty string is accepted.
                    b.Property<string>("Lingua")
                        .IsRequired()
                        .HasColumnName("Lingua")
                        .HasColumnType("text");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ConfigurazioniSistema");
                });

            // The MarchePneumatici table. It has only a 50-character name and the shared audit and
            // Version columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MarcaPneumatico", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Brand name limited to 50 characters. No index is declared, so there is
                    // nothing at the database level preventing two rows with the same name.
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

            // The MasterCheck table that Up alters. Its ValidatoConErrori property below must
            // match the column Up adds, or the next model diff would try to add or drop it again.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // A plain boolean, which maps to NOT NULL because bool is not nullable in
                    // .NET. The same applies to Validato and ValidatoConErrori.
                    b.Property<bool>("ChilometriValidati")
                        .HasColumnType("boolean");

                    // The brake, lamp and tyre checks are three required jsonb documents on the
                    // row itself. They are separate from the ControlliMasterCheck rows linked
                    // through the foreign key declared at the end.
                    b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ControlloFreni>("ControlloFreni")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ControlloLampade>("ControlloLampade")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ControlloPneumatici>("ControlloPneumatici")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The work-sheet reference is a plain uuid with no foreign key and no index
                    // declared in this model.
                    b.Property<System.Guid>("IdSchedaDiLavoro")
                        .HasColumnName("IdSchedaDiLavoro")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Validato and ValidatoConErrori are two independent booleans. The schema does
                    // not forbid any combination of the two.
                    b.Property<bool>("Validato")
                        .HasColumnType("boolean");

                    // The column Up creates. The model declares no default value. Because EF Core
                    // writes this property on every insert it makes, the database default set by
                    // Up only matters for rows written outside EF Core and for rows that existed
                    // when Up ran.
                    b.Property<bool>("ValidatoConErrori")
                        .HasColumnType("boolean");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // Table name used literally by Up and Down. Renaming the table here without
                    // changing those calls would make them target a table that does not exist.
                    b.ToTable("MasterCheck");
                });

            // The ModelliControlloMasterCheck table. Each row is a single check definition with
            // display flags, optional negative-outcome and value settings, and an optional centre.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnName("Codice")
                        .HasColumnType("text");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Optional negative-outcome settings, stored as a Maybe of
                    // EsitoNegativoModelloControlloMasterCheck in jsonb. ControlliMasterCheck
                    // stores the same value type under ModelloEsitoNegativo.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Here the centre reference is an optional Identity stored in jsonb, not a
                    // uuid column as on Addetti or Ponti. A row without a centre is allowed, and
                    // the reference cannot carry a foreign key.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("MostraNonVerificabile")
                        .HasColumnType("boolean");

                    b.Property<bool>("MostraPulsantiSiNo")
                        .HasColumnType("boolean");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    b.Property<bool>("NonModificabile")
                        .HasColumnType("boolean");

                    // Status is unbounded text here, while Addetti and Ponti limit Stato to one
                    // character.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("text");

                    // Check text up to 250 characters; longer text is rejected by PostgreSQL.
                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("text");

                    // Optional value model, stored as a Maybe of ModelloValoreControlloMasterCheck
                    // in jsonb. It has the same type as ModelloValore on ControlliMasterCheck.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloValoreControlloMasterCheck>>("Valore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliControlloMasterCheck");
                });

            // The ModelliServizio table. It holds a named, coded service with a unit price and an
            // optional centre.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloServizio", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnName("Codice")
                        .HasColumnType("text");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The description allows up to 250 characters, while Nome below allows 50.
                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // Plain numeric with no precision or scale, so PostgreSQL keeps the decimal
                    // exactly as given, for example 12.345 stays 12.345. Lavori stores its own
                    // unit price as a Maybe in jsonb instead.
                    b.Property<decimal>("PrezzoUnitario")
                        .HasColumnName("PrezzoUnitario")
                        .HasColumnType("numeric");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliServizio");
                });

            // The PacchettiServizi table. A package holds a code, a name, a description, an
            // optional centre and a list of service references.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.PacchettoServizi", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnName("Codice")
                        .HasColumnType("text");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // The whole list of service identities is one required jsonb array in the row.
                    // Adding or removing a service rewrites this column, and no foreign key ties
                    // the entries to ModelliServizio rows.
                    b.Property<System.Collections.Generic.IReadOnlyCollection<Priberex.DddInfrastructure.Core.Identity>>("Servizi")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("PacchettiServizi");
                });

            // The Ponti table. It has a centre reference, a name and a one-character status, plus
            // the shared audit columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Ponte", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<System.Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // A single-character status, with the same varchar(1) limit as Stato on
                    // Addetti.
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

            // The Proprieta table. It holds an owner code, a company name and a VAT-style number,
            // all as required text.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // The owner code is text with no index on this table. Centri, Clienti and
                    // Veicoli index their IdProprieta columns instead.
                    b.Property<string>("CodiceProprieta")
                        .IsRequired()
                        .HasColumnName("CodiceProprieta")
                        .HasColumnType("text");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // PartitaIva and RagioneSociale are unbounded text. IsRequired excludes NULL
                    // but allows an empty string.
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

            // The SchedeDiLavoro table. A work sheet links a customer, a centre, a master-check
            // template and an optional vehicle, and its many optional fields are stored as jsonb
            // Maybe values.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Appuntamento>>("Appuntamento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("CrmVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The next-inspection date is a Maybe of NodaTime YearMonth, which holds only
                    // a year and a month, such as 2024-05, with no day.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.YearMonth>>("DataProssimaRevisione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The end date is a Maybe of LocalDateTime, which has no zone or offset,
                    // unlike the ZonedDateTime audit columns.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.LocalDateTime>>("DataTermine")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("ErpVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<System.Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<System.Guid>("IdCliente")
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid");

                    // The template reference is a non-nullable uuid, so every work sheet names a
                    // template. No foreign key to TemplateMasterCheck is declared.
                    b.Property<System.Guid>("IdTemplateMasterCheck")
                        .HasColumnName("IdTemplateMasterCheck")
                        .HasColumnType("uuid");

                    // The vehicle is optional, as a Maybe of Identity in jsonb, while IdCliente
                    // and IdCentro are required uuid columns.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.IspezioneVeicolo>>("IspezioneVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Current mileage is a Maybe of Kilometri in jsonb, so it can be empty on a
                    // new work sheet.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Kilometri>>("KilometriAttuali")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // NoteCliente and NoteInterne are two separate optional notes of the same Note
                    // type.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("NoteCliente")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("NoteInterne")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Status is unbounded text on this table.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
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

                    // GIN indexes on the jsonb external codes, the same pattern as on Clienti and
                    // Veicoli.
                    b.HasIndex("CodiceCrm")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    // Btree indexes on IdCentro and IdCliente. These serve listing work sheets by
                    // centre or by customer.
                    b.HasIndex("IdCentro");

                    b.HasIndex("IdCliente");

                    b.ToTable("SchedeDiLavoro");
                });

            // The TemplateMasterCheck table. It is a coded, named template with an optional centre
            // and its list of check definitions.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnName("Codice")
                        .HasColumnType("text");

                    // The template's checks are one required jsonb array, whereas a MasterCheck
                    // keeps its checks as separate ControlliMasterCheck rows. Changing any single
                    // check in a template rewrites this whole column.
                    b.Property<System.Collections.Generic.IReadOnlyCollection<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloControlloTemplateMasterCheck>>("Controlli")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // An optional centre stored as a Maybe of Identity in jsonb, the same as on
                    // ModelliServizio and PacchettiServizi.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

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

            // The TemplateModelliServizi table. It holds a centre reference and a list of service
            // models.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateModelliServizi", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The centre reference is a required uuid here, while TemplateMasterCheck
                    // keeps it optional in jsonb.
                    b.Property<System.Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // The service models are one required jsonb array of
                    // ModelloServizioTemplateModelliServizi values, with no foreign key to
                    // ModelliServizio.
                    b.Property<System.Collections.Generic.IReadOnlyCollection<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloServizioTemplateModelliServizi>>("Modelli")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("TemplateModelliServizi");
                });

            // The UtentiApi table. An API user has a username, a password, an email, a culture, an
            // enabled flag, an optional centre and owner, an optional reset token and a
            // last-access time.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.UtenteApi", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Abilitato is a NOT NULL boolean, so each user is explicitly either enabled
                    // or disabled.
                    b.Property<bool>("Abilitato")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Culture")
                        .IsRequired()
                        .HasColumnName("Culture")
                        .HasColumnType("text");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The display name allows up to 128 characters, longer than the 50 used for
                    // names elsewhere in this model.
                    b.Property<string>("Denominazione")
                        .IsRequired()
                        .HasColumnType("character varying(128)")
                        .HasMaxLength(128);

                    b.Property<string>("Email")
                        .IsRequired()
                        .HasColumnName("Email")
                        .HasColumnType("text");

                    // IdCentro and IdProprieta are both optional jsonb identities. The schema does
                    // not require either one, nor does it stop both from being set.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdProprieta")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Password")
                        .IsRequired()
                        .HasColumnName("Password")
                        .HasColumnType("text");

                    // The reset token is a Maybe of ResetPasswordToken in jsonb, empty when no
                    // reset is pending.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ResetPasswordToken>>("ResetPasswordToken")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Last access is a Maybe of LocalDateTime, empty until a value is stored, and
                    // it carries no zone.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.LocalDateTime>>("UltimoAccesso")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Username")
                        .IsRequired()
                        .HasColumnName("Username")
                        .HasColumnType("text");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // The only unique index in the model. A second row with an existing Username
                    // fails with a unique-violation error. With PostgreSQL's default deterministic
                    // comparison, "ABC" and "abc" count as different usernames.
                    b.HasIndex("Username")
                        .IsUnique();

                    b.ToTable("UtentiApi");
                });

            // The Veicoli table. A vehicle holds a plate, a type, a customer type, owner, centre
            // and customer references, optional driver and manager data, and external codes.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("CrmVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Driver and Gestore are two optional personal-data documents of different
                    // value types, each stored in jsonb.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaPersona>>("Driver")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("ErpVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaGestore>>("Gestore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<System.Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<System.Guid>("IdCliente")
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid");

                    b.Property<System.Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    // Vehicle details are a Maybe of InformazioniVeicolo, so a vehicle can be
                    // stored with only its plate and references.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.InformazioniVeicolo>>("Informazioni")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // The plate is unbounded text. Its index below is not unique, so two rows may
                    // carry the same plate.
                    b.Property<string>("Targa")
                        .IsRequired()
                        .HasColumnName("Targa")
                        .HasColumnType("text");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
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

                    b.HasIndex("CodiceCrm")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    // Btree indexes on IdCliente, IdProprieta and Targa. IdCentro has no index on
                    // this table.
                    b.HasIndex("IdCliente");

                    b.HasIndex("IdProprieta");

                    b.HasIndex("Targa");

                    b.ToTable("Veicoli");
                });

            // The ControlliMasterCheck table, a child entity and not an aggregate. It has no
            // audit, soft-delete or Version columns, and each row belongs to one MasterCheck
            // through MasterCheckId.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // The outcome is a Maybe of EsitoControlloMasterCheck, empty until the check
                    // has been answered.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoControlloMasterCheck>>("Esito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Foreign-key column to MasterCheck. It has no explicit column name, so it
                    // takes the property name. It is configured as a required relationship at the
                    // end of the model.
                    b.Property<System.Guid>("MasterCheckId")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("ModelloEsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloValoreControlloMasterCheck>>("ModelloValore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("MostraNonVerificabile")
                        .HasColumnType("boolean");

                    b.Property<bool>("MostraPulsantiSiNo")
                        .HasColumnType("boolean");

                    b.Property<bool>("Obbligatorio")
                        .HasColumnType("boolean");

                    // Ordine is a 32-bit integer giving the check's position. The schema places no
                    // unique constraint on the pair of MasterCheckId and Ordine, so two checks may
                    // share a position.
                    b.Property<int>("Ordine")
                        .HasColumnType("integer");

                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    // The type is limited to two characters here, while
                    // ModelliControlloMasterCheck stores Tipo as unbounded text. Copying a longer
                    // type string from a model into this table would be rejected.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("character varying(2)")
                        .HasMaxLength(2);

                    b.HasKey("Id");

                    // A btree index on the foreign key, which serves loading all checks of one
                    // MasterCheck and the cascade delete.
                    b.HasIndex("MasterCheckId");

                    b.ToTable("ControlliMasterCheck");

                    // Sets the table's comment to this exact text. In PostgreSQL the comment is
                    // stored on the table through COMMENT ON TABLE, and changing the string
                    // changes the target model.
                    b.HasComment("AutomaticEagerLoading");
                });

            // The Lavori table, a child entity of SchedaDiLavoro with no audit or Version columns.
            // A job has a name, an origin, a type, and optional external code, comment, assigned
            // employee, service model, price and quantity.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceEsterno")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdAddettoAssegnato and IdModelloServizio are optional identities in jsonb,
                    // so no foreign key links a job to Addetti or ModelliServizio.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdModelloServizio")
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

                    // The price is a Maybe of Importo in jsonb, unlike the plain numeric
                    // PrezzoUnitario on ModelliServizio. Quantity is a separate optional Quantita
                    // document.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Foreign-key column to SchedeDiLavoro, configured as a required cascade
                    // relationship at the end of the model.
                    b.Property<System.Guid>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("text");

                    b.HasKey("Id");

                    // A GIN index on the job's external code, for jsonb containment queries like
                    // those on the CodiceCrm and CodiceErp columns.
                    b.HasIndex("CodiceEsterno")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    // A btree index on the foreign key, which serves loading all jobs of one work
                    // sheet.
                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("Lavori");
                });

            // Relationships are declared after all entities, in separate blocks. These are the
            // only two foreign keys in the model.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    // Passing null declares no navigation from a check back to its MasterCheck,
                    // while "Controlli" names the collection on MasterCheck. Cascade puts ON
                    // DELETE CASCADE on the foreign key. Deleting a MasterCheck row therefore
                    // deletes all its ControlliMasterCheck rows, but setting its Deleted flag
                    // deletes none. IsRequired keeps MasterCheckId NOT NULL, so a check cannot
                    // exist without a parent.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                        .WithMany("Controlli")
                        .HasForeignKey("MasterCheckId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The second and last relationship, between work sheets and their jobs.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    // Each Lavoro row belongs to exactly one SchedaDiLavoro through
                    // SchedaDiLavoroId, and "Lavori" names the collection on the work sheet. With
                    // Cascade, deleting a work-sheet row removes all its jobs in the same
                    // statement. A soft delete through the Deleted flag leaves them in place.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("Lavori")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
        }
    }
}
