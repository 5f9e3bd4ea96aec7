/*
 * Adds two required jsonb columns to SchedeDiLavoro: DataProssimaRevisione, holding an optional
 * year-month, and KilometriAttuali, holding an optional kilometre value. Down removes them again.
 * EF Core's migrator runs Up or Down according to the ID in the Migration attribute.
 * BuildTargetModel sends no SQL. It describes every table of the context as it stands once Up has
 * run, so the two new SchedaDiLavoro properties there must match the columns Up creates.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using System;
using System.Collections.Generic;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// DbContext binds this migration to CentroServiziDbContext, so only that context's migration
    /// history records it. Migration supplies the ID that EF Core stores in its history table and
    /// sorts migrations by. If the ID changes, the history no longer matches, and the migrator
    /// treats the migration as not yet applied.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20201201112018_y68")]
    public class AddNextRevisionAndCurrentMileage : Migration
    {
        /// <summary>
        /// Both columns are added in one migration. EF Core runs a migration's commands inside a
        /// transaction by default, and PostgreSQL allows DDL in transactions, so a failure on the
        /// second AddColumn also undoes the first.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is NOT NULL, so PostgreSQL needs a value for every row already in the
            // table. jsonb_build_object() called with no arguments yields the empty object {},
            // which fills those rows and any later insert that omits the column. Without a
            // default, adding the column to a non-empty table fails with a not-null violation. The
            // generic type argument only names the CLR property type; the stored type comes from
            // type: "jsonb".
            migrationBuilder.AddColumn<Priberex.DddInfrastructure.Core.Maybe<NodaTime.YearMonth>>(
                name: "DataProssimaRevisione",
                table: "SchedeDiLavoro",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");

            // Same pattern as DataProssimaRevisione. Every existing work sheet starts with the
            // same {} value, so the migration records no real mileage for rows that were already
            // there.
            migrationBuilder.AddColumn<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Kilometri>>(
                name: "KilometriAttuali",
                table: "SchedeDiLavoro",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");
        }

        /// <summary>
        /// Down is the exact inverse of Up and drops both columns together with their contents.
        /// Rolling back loses every next-revision value and mileage written since Up ran. Applying
        /// Up again fills the rows only with {}.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The two drops are independent and their order does not matter: neither column has an
            // index, key or relationship in the model below.
            migrationBuilder.DropColumn(
                name: "DataProssimaRevisione",
                table: "SchedeDiLavoro");

            migrationBuilder.DropColumn(
                name: "KilometriAttuali",
                table: "SchedeDiLavoro");
        }

        /// <summary>
        /// No SQL is issued here. The method rebuilds the complete entity model as it stands after
        /// this migration, and EF Core reads it through the migration's TargetModel. Column types,
        /// required flags, keys and indexes written here must agree with what Up and the earlier
        /// migrations created, or the recorded model and the real database drift apart.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // IdentityByDefaultColumn is the default strategy for generated integer keys: an
            // identity column that still accepts explicit values. Every key in this model is a
            // Guid mapped to uuid, so no column here uses it. A maximum identifier length of 63
            // matches PostgreSQL's limit, so generated names for keys and indexes are cut to fit.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Addetto maps to the Addetti table. Its columns follow the set that every entity in
            // the Aggregates namespace here shares: a uuid key, CreatedBy, CreationDate,
            // LastModifiedBy, LastModifiedDate, Deleted, DeletedBy, DeletedDate and a Version
            // concurrency token. On top of these it adds name, surname, centre, a one-character
            // role and a one-character state.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
                {
                    // The explicit column name equals the property name. EF maps Guid to
                    // PostgreSQL's native uuid type.
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // character varying(50) makes PostgreSQL reject any insert or update whose
                    // surname is longer than 50 characters. IsRequired makes the column NOT NULL.
                    b.Property<string>("Cognome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // UserInfo is stored whole as one JSON document in a NOT NULL column.
                    // Filtering rows by creator in SQL therefore needs jsonb operators, not a
                    // plain column comparison.
                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // ZonedDateTime maps to timestamp with time zone. PostgreSQL keeps only the
                    // instant, normalised to UTC, in such a column, so the original zone of the
                    // value is not kept.
                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    // Deleted is the only deletion column with a native SQL type. SQL filters on
                    // deletion state compare this boolean directly, because DeletedBy and
                    // DeletedDate are jsonb.
                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    // The property type is Maybe<UserInfo>, yet IsRequired makes the column NOT
                    // NULL. An absent value must therefore be written inside the JSON document and
                    // never as SQL NULL.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // DeletedDate is jsonb, not a timestamp column. Unlike CreationDate, it cannot
                    // be compared or ordered with SQL timestamp operators.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdCentro is a plain uuid with no foreign key in this model, so the database
                    // does not check that a matching Centri row exists.
                    b.Property<Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    // LastModifiedBy uses the same NOT NULL jsonb UserInfo mapping as CreatedBy.
                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // ZonedDateTime is a non-nullable struct, so this column and CreationDate are
                    // NOT NULL without any IsRequired call.
                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // character varying(1) limits Ruolo to a single character. A longer code fails
                    // at the database on insert or update.
                    b.Property<string>("Ruolo")
                        .IsRequired()
                        .HasColumnName("Ruolo")
                        .HasColumnType("character varying(1)")
                        .HasMaxLength(1);

                    // Stato has the same one-character limit as Ruolo.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("character varying(1)")
                        .HasMaxLength(1);

                    // numeric(20,0) stores whole numbers of up to 20 digits, enough for every
                    // 64-bit unsigned value (the largest, 18446744073709551615, has 20 digits). As
                    // a concurrency token, Version's original value is added to the WHERE clause
                    // of each UPDATE and DELETE. If the row was loaded with Version 5 and another
                    // writer has since changed it, no row matches and SaveChanges throws
                    // DbUpdateConcurrencyException.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    // Id is the primary key, so PostgreSQL rejects a second row with the same
                    // uuid.
                    b.HasKey("Id");

                    // Addetti has no index besides the primary key, so lookups by IdCentro cannot
                    // use an index.
                    b.ToTable("Addetti");
                });

            // Centro maps to Centri. It adds a centre code, an owning Proprieta id and a contact
            // value object to the shared audit, deletion and Version columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // CodiceCentro is unbounded text. IsRequired makes it NOT NULL.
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

                    // IdProprieta is a plain uuid. It is indexed below but has no foreign key, so
                    // the referenced Proprieta row is not checked.
                    b.Property<Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Recapito is a whole value object in one NOT NULL jsonb column, so its parts
                    // are not separate SQL columns.
                    b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Recapito>("Recapito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Same numeric(20,0) concurrency token as in every aggregate table here.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // This is a plain B-tree index and not a unique one. Two centres may share the
                    // same code; the index only speeds lookups by code.
                    b.HasIndex("CodiceCentro");

                    // Speeds finding the centres of one Proprieta.
                    b.HasIndex("IdProprieta");

                    // Table name for Centro.
                    b.ToTable("Centri");
                });

            // Cliente maps to Clienti. It holds optional privacy acceptance, separate B2B and B2C
            // registry data, CRM and ERP external codes with their versions, centre and property
            // ids, and a Tipo of up to three characters.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Optional privacy acceptance, stored as NOT NULL jsonb like every Maybe
                    // property in this model.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.InformativaPrivacy>>("AccettazionePrivacy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // AnagraficaB2B and AnagraficaB2C are two separate columns on every row. No
                    // constraint in this model ties which of them holds data to Tipo, so the
                    // database accepts both filled or neither.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaClienteB2B>>("AnagraficaB2B")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaClienteB2C>>("AnagraficaB2C")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // CodiceCrm and CodiceErp are GIN-indexed further down, so matches on their
                    // JSON content can use an index.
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

                    // CrmVersion and ErpVersion are optional strings, yet they are stored as jsonb
                    // and not as text.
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

                    // IdCentro and IdProprieta are both required uuids. In Clienti only
                    // IdProprieta gets an index.
                    b.Property<Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Tipo allows at most three characters, the same width as TipoCliente in
                    // SchedeDiLavoro and Veicoli.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("character varying(3)")
                        .HasMaxLength(3);

                    // Concurrency token, as in Addetto.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // A GIN index on a jsonb column supports containment (@>) and key-existence
                    // operators. A query that looks for an external code inside the JSON can use
                    // it, but comparing the whole column with = cannot.
                    b.HasIndex("CodiceCrm")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    // Same GIN indexing for the ERP code.
                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    // B-tree index for lookups by property. Clienti has no index on IdCentro.
                    b.HasIndex("IdProprieta");

                    // Table name for Cliente.
                    b.ToTable("Clienti");
                });

            // ConfigurazioneCentro maps to ConfigurazioniCentro. It holds a centre id and two day
            // counts.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneCentro", b =>
                {
                    b.Property<Guid>("Id")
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

                    // IdCentro is neither unique nor indexed, so the database accepts several
                    // configuration rows for one centre.
                    b.Property<Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // A 32-bit integer with NOT NULL. There is no check constraint, so negative or
                    // zero counts are stored as given.
                    b.Property<int>("NumeroGiorniFuturi")
                        .HasColumnType("integer");

                    // Same integer rules as NumeroGiorniFuturi.
                    b.Property<int>("NumeroGiorniPassati")
                        .HasColumnType("integer");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ConfigurazioniCentro");
                });

            // ConfigurazioneSistema maps to ConfigurazioniSistema. It holds a default
            // TemplateMasterCheck id and a language text.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneSistema", b =>
                {
                    b.Property<Guid>("Id")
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

                    // This is a required uuid with no foreign key, so the database does not check
                    // that a TemplateMasterCheck row with this Id exists.
                    b.Property<Guid>("IdTemplateMasterCheckPredefinito")
                        .HasColumnName("IdTemplateMasterCheckPredefinito")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Lingua is unbounded, NOT NULL text.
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

            // MarcaPneumatico maps to MarchePneumatici. It carries only a name besides the shared
            // audit, deletion and Version columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MarcaPneumatico", b =>
                {
                    b.Property<Guid>("Id")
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

                    // There is no unique index on Nome, so two rows may carry the same name. Names
                    // longer than 50 characters are rejected.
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

            // MasterCheck maps to the singular table MasterCheck. It stores three control groups
            // as jsonb and a work-sheet id. Its individual controls are rows of
            // ControlliMasterCheck, tied to it by the relationship at the end of this method.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // ControlloFreni, ControlloLampade and ControlloPneumatici are required value
                    // objects, each in its own NOT NULL jsonb column.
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

                    // IdSchedaDiLavoro is a plain uuid with neither an index nor a foreign key.
                    // Finding the MasterCheck of a work sheet cannot use an index, and the sheet's
                    // existence is not checked.
                    b.Property<Guid>("IdSchedaDiLavoro")
                        .HasColumnName("IdSchedaDiLavoro")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // Table name for MasterCheck.
                    b.ToTable("MasterCheck");
                });

            // ModelloControlloMasterCheck maps to ModelliControlloMasterCheck. It defines one
            // control: its text, type, state and display flags, an optional negative-outcome model
            // and value model, and an optional centre.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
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

                    // EsitoNegativo is an optional value object stored as jsonb.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Unlike Addetto's uuid IdCentro, this IdCentro is an optional Identity in
                    // jsonb. A row may have no centre, and matching rows by centre in SQL has to
                    // go through JSON.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // MostraNonVerificabile and MostraPulsantiSiNo are NOT NULL booleans.
                    b.Property<bool>("MostraNonVerificabile")
                        .HasColumnType("boolean");

                    b.Property<bool>("MostraPulsantiSiNo")
                        .HasColumnType("boolean");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // NonModificabile is a NOT NULL boolean.
                    b.Property<bool>("NonModificabile")
                        .HasColumnType("boolean");

                    // Stato here is unbounded text, while Addetti and Ponti limit their Stato to
                    // one character.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("text");

                    // Testo is limited to 250 characters, the same limit as Testo in
                    // ControlliMasterCheck.
                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    // Tipo here is unbounded text. The same-named column in ControlliMasterCheck
                    // allows only two characters, so a longer value fits here but not there.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("text");

                    // Valore is an optional value model stored as jsonb.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloValoreControlloMasterCheck>>("Valore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliControlloMasterCheck");
                });

            // ModelloServizio maps to ModelliServizio. It holds a code, name, description,
            // optional centre and a unit price.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloServizio", b =>
                {
                    b.Property<Guid>("Id")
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

                    // Descrizione is limited to 250 characters and is NOT NULL.
                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    // Optional centre id stored as jsonb, as in ModelliControlloMasterCheck.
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

                    // PrezzoUnitario maps to numeric with no precision or scale, so PostgreSQL
                    // keeps the value exactly as given and does not round it to a fixed number of
                    // decimals. Lavori holds its price as jsonb instead.
                    b.Property<decimal>("PrezzoUnitario")
                        .HasColumnName("PrezzoUnitario")
                        .HasColumnType("numeric");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliServizio");
                });

            // PacchettoServizi maps to PacchettiServizi. It is a named bundle with code,
            // description, optional centre and a list of service ids.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.PacchettoServizi", b =>
                {
                    b.Property<Guid>("Id")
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

                    // The service ids are a collection in one NOT NULL jsonb column, not rows of a
                    // join table. The database therefore does not check that each listed id
                    // exists, and it cannot cascade when a listed ModelloServizio row is removed.
                    b.Property<System.Collections.Generic.IReadOnlyCollection<Priberex.DddInfrastructure.Core.Identity>>("Servizi")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Concurrency token, as in Addetto.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("PacchettiServizi");
                });

            // Ponte maps to Ponti. It holds a name, a required centre id and a one-character
            // state.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Ponte", b =>
                {
                    b.Property<Guid>("Id")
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

                    // IdCentro is a required uuid with neither an index nor a foreign key.
                    b.Property<Guid>("IdCentro")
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

                    // Stato is limited to one character, as in Addetti.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("character varying(1)")
                        .HasMaxLength(1);

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // Table name for Ponte.
                    b.ToTable("Ponti");
                });

            // Proprieta maps to a table of the same name. It holds a code, a company name and a
            // tax number.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // CodiceProprieta is NOT NULL text with neither an index nor a uniqueness
                    // rule.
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

                    // PartitaIva and RagioneSociale are unbounded NOT NULL text. Nothing here
                    // stops two rows from sharing the same value.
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

            // SchedaDiLavoro maps to SchedeDiLavoro, the table that Up changes. Besides the shared
            // columns it holds an appointment, external codes, dates, client, centre, template and
            // vehicle references, an inspection, mileage, notes, state and client type.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Appuntamento is an optional value object stored as jsonb.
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

                    // DataProssimaRevisione is a Maybe<YearMonth>, a year and month with no day,
                    // stored as NOT NULL jsonb exactly as Up adds it. Changing the type or
                    // required flag on only one side makes the recorded model and the real column
                    // disagree.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.YearMonth>>("DataProssimaRevisione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // DataTermine is a LocalDateTime, which carries no zone or offset. It is
                    // stored as jsonb, not as a timestamp column.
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

                    // IdCentro and IdCliente are required uuids, B-tree indexed below, with no
                    // foreign keys.
                    b.Property<Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<Guid>("IdCliente")
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid");

                    // IdTemplateMasterCheck is a required uuid with no index.
                    b.Property<Guid>("IdTemplateMasterCheck")
                        .HasColumnName("IdTemplateMasterCheck")
                        .HasColumnType("uuid");

                    // IdVeicolo is optional, so a work sheet can exist without a vehicle. Unlike
                    // IdCliente it is jsonb and has no index.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IspezioneVeicolo is an optional value object stored as jsonb.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.IspezioneVeicolo>>("IspezioneVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // KilometriAttuali is an optional Kilometri value object, matching the second
                    // AddColumn in Up: jsonb, NOT NULL.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Kilometri>>("KilometriAttuali")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // NoteCliente and NoteInterne use the same Note type but are stored in
                    // separate jsonb columns, so either can be set without the other.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("NoteCliente")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("NoteInterne")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Stato is unbounded NOT NULL text.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("text");

                    // TipoCliente allows at most three characters, the same width as Tipo in
                    // Clienti.
                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasColumnName("TipoCliente")
                        .HasColumnType("character varying(3)")
                        .HasMaxLength(3);

                    // Concurrency token. Adding the new columns does not change how Version is
                    // checked.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // GIN indexes on the CRM and ERP codes, as in Clienti.
                    b.HasIndex("CodiceCrm")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    // B-tree indexes on the centre and client ids speed listing the sheets of one
                    // centre or one client.
                    b.HasIndex("IdCentro");

                    b.HasIndex("IdCliente");

                    // Table name that Up and Down refer to.
                    b.ToTable("SchedeDiLavoro");
                });

            // TemplateMasterCheck maps to a table of the same name. Its controls are embedded as
            // one jsonb collection, whereas MasterCheck keeps its controls as separate rows.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnName("Codice")
                        .HasColumnType("text");

                    // Controlli is a NOT NULL jsonb collection, so there are no per-control rows,
                    // keys or ordering columns in SQL for a template.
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

                    // Optional centre id stored as jsonb.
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

                    // Stato is unbounded NOT NULL text.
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

            // TemplateModelliServizi maps to a table of the same name. It holds a required centre
            // id and a jsonb collection of service models.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateModelliServizi", b =>
                {
                    b.Property<Guid>("Id")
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

                    // Here IdCentro is a required uuid, whereas in TemplateMasterCheck it is an
                    // optional jsonb value.
                    b.Property<Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // The service models are embedded as one NOT NULL jsonb collection, with no
                    // foreign keys to ModelliServizio.
                    b.Property<System.Collections.Generic.IReadOnlyCollection<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloServizioTemplateModelliServizi>>("Modelli")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("TemplateModelliServizi");
                });

            // UtenteApi maps to UtentiApi. It holds an account's enabled flag, culture, display
            // name, email, optional centre and property scope, credentials, an optional reset
            // token and the last access time.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.UtenteApi", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Abilitato is a NOT NULL boolean.
                    b.Property<bool>("Abilitato")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    // Culture is unbounded NOT NULL text.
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

                    // Denominazione is limited to 128 characters, wider than the 50-character
                    // names elsewhere.
                    b.Property<string>("Denominazione")
                        .IsRequired()
                        .HasColumnType("character varying(128)")
                        .HasMaxLength(128);

                    // Email has no index and no uniqueness rule, so two accounts may share an
                    // address.
                    b.Property<string>("Email")
                        .IsRequired()
                        .HasColumnName("Email")
                        .HasColumnType("text");

                    // IdCentro and IdProprieta are both optional jsonb ids, so an account may have
                    // either, both or neither.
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

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ResetPasswordToken>>("ResetPasswordToken")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // UltimoAccesso is an optional LocalDateTime stored as jsonb, with no zone or
                    // offset.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.LocalDateTime>>("UltimoAccesso")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Username is NOT NULL text. Its uniqueness comes from the index below.
                    b.Property<string>("Username")
                        .IsRequired()
                        .HasColumnName("Username")
                        .HasColumnType("text");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // With the unique index, an insert or update that repeats an existing username
                    // fails with a unique violation. Text equality in PostgreSQL's default
                    // collation is case-sensitive, so "Rossi" and "rossi" count as different.
                    b.HasIndex("Username")
                        .IsUnique();

                    b.ToTable("UtentiApi");
                });

            // Veicolo maps to Veicoli. It holds a plate, type, client type, external codes with
            // versions, optional driver, manager and vehicle information, and centre, client and
            // property ids.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    b.Property<Guid>("Id")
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

                    // Driver and Gestore are optional registry value objects, each in its own
                    // jsonb column.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaPersona>>("Driver")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("ErpVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaGestore>>("Gestore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdCentro, IdCliente and IdProprieta are required uuids. Only IdCliente and
                    // IdProprieta are indexed below, and none has a foreign key.
                    b.Property<Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<Guid>("IdCliente")
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    // Informazioni is an optional value object stored as jsonb.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.InformazioniVeicolo>>("Informazioni")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Targa is unbounded NOT NULL text, indexed below.
                    b.Property<string>("Targa")
                        .IsRequired()
                        .HasColumnName("Targa")
                        .HasColumnType("text");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("text");

                    // TipoCliente allows at most three characters, as in SchedeDiLavoro.
                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasColumnName("TipoCliente")
                        .HasColumnType("character varying(3)")
                        .HasMaxLength(3);

                    // Concurrency token, as in Addetto.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // GIN indexes on the CRM and ERP codes, as in Clienti.
                    b.HasIndex("CodiceCrm")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    // B-tree indexes on the client and property ids.
                    b.HasIndex("IdCliente");

                    b.HasIndex("IdProprieta");

                    // The index on Targa is not unique, so several rows may share a plate, and a
                    // lookup by plate can return more than one vehicle.
                    b.HasIndex("Targa");

                    b.ToTable("Veicoli");
                });

            // ControlloMasterCheck maps to ControlliMasterCheck, which holds the child rows of a
            // MasterCheck. It has no audit, deletion or Version columns, so changes to a single
            // row are not checked by a concurrency token of its own.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Esito is an optional outcome stored as jsonb.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoControlloMasterCheck>>("Esito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // MasterCheckId has no explicit column name. The relationship at the end of
                    // this method makes it a required foreign key to MasterCheck.
                    b.Property<Guid>("MasterCheckId")
                        .HasColumnType("uuid");

                    // ModelloEsitoNegativo and ModelloValore use the same value object types as
                    // EsitoNegativo and Valore in ModelliControlloMasterCheck, stored as jsonb
                    // here.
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

                    // Obbligatorio is a NOT NULL boolean.
                    b.Property<bool>("Obbligatorio")
                        .HasColumnType("boolean");

                    // Ordine is a NOT NULL integer with no unique constraint together with
                    // MasterCheckId, so two controls of one MasterCheck may share a position.
                    b.Property<int>("Ordine")
                        .HasColumnType("integer");

                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    // Tipo allows at most two characters, narrower than the unbounded Tipo of
                    // ModelliControlloMasterCheck.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("character varying(2)")
                        .HasMaxLength(2);

                    b.HasKey("Id");

                    // The index on the foreign key speeds loading the controls of one MasterCheck
                    // and finding the rows that a cascading delete removes.
                    b.HasIndex("MasterCheckId");

                    b.ToTable("ControlliMasterCheck");

                    // This records a table comment in the model. It adds no column, index or
                    // constraint.
                    b.HasComment("AutomaticEagerLoading");
                });

            // Lavoro maps to Lavori, which holds the job rows of a SchedaDiLavoro. Like
            // ControlloMasterCheck, it has no audit, deletion or Version columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // CodiceEsterno is an optional external code, GIN-indexed below.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceEsterno")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdAddettoAssegnato and IdModelloServizio are optional jsonb ids, not foreign
                    // keys, so the referenced Addetti or ModelliServizio rows are not checked.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdModelloServizio")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Nome is limited to 50 characters and is NOT NULL.
                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // Origine and Tipo are unbounded NOT NULL text.
                    b.Property<string>("Origine")
                        .IsRequired()
                        .HasColumnName("Origine")
                        .HasColumnType("text");

                    // PrezzoUnitario is an optional Importo in jsonb. Unlike the numeric
                    // PrezzoUnitario of ModelliServizio, summing job prices in SQL needs JSON
                    // extraction.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Quantita is an optional value object stored as jsonb.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The relationship below makes SchedaDiLavoroId a required foreign key to
                    // SchedeDiLavoro.
                    b.Property<Guid>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("text");

                    b.HasKey("Id");

                    // GIN index on the external code's JSON content.
                    b.HasIndex("CodiceEsterno")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    // The index on the foreign key speeds loading the jobs of one work sheet and
                    // the cascade deletes below.
                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("Lavori");
                });

            // A second Entity call with the same type name adds to the entity already built above.
            // Relationships are declared only after every entity's properties exist.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    // HasOne with a null navigation means ControlloMasterCheck has no navigation
                    // back to its MasterCheck, while MasterCheck reaches its rows through
                    // Controlli. With a required key and cascade, a control cannot exist without
                    // its MasterCheck. Physically deleting a MasterCheck with, say, 12 controls
                    // removes 13 rows.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                        .WithMany("Controlli")
                        .HasForeignKey("MasterCheckId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Lavoro is tied to SchedaDiLavoro the same way, through Lavori.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    // With cascade, physically deleting a work sheet with 3 jobs removes 4 rows.
                    // Setting the sheet's Deleted flag removes no row, so its jobs stay in Lavori.
                    // The key is required, so a job cannot be saved without an existing work
                    // sheet.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("Lavori")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
        }
    }
}
