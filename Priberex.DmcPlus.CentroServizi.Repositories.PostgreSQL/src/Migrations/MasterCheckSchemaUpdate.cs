/*
 * Reshapes the PostgreSQL tables behind master checks, work sheets and their controls, and records
 * the whole entity model as it stands afterwards. Up drops the per-axle brake columns, the in-use
 * tyre column and two columns of the controls table, renames the dismounted-tyre column, and adds
 * the new JSON, flag and text columns. Down undoes those steps in reverse groups: it drops what Up
 * added, renames the column back and re-adds the dropped columns empty. BuildTargetModel describes
 * every table, column type, index and relationship after Up, and EF Core reads it as this
 * migration's target model. The EF Core migrator calls these methods, not application code.
 */
using System;
using System.Collections.Generic;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to CentroServiziDbContext, so tools only pick
    /// it up for that context. The Migration attribute's id is the key EF Core sorts migrations by
    /// and writes to its history table once Up succeeds. Changing the id makes an already applied
    /// database treat the migration as new.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20201026152813_s52")]
    public class MasterCheckSchemaUpdate : Migration
    {
        /// <summary>
        /// Runs inside one migration step, and the order of calls is the order of the generated
        /// SQL. Drops come first and the rename follows, so the old column names are gone before
        /// any new column appears. Any data held in a dropped column is lost; Down cannot bring it
        /// back.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The two per-axle brake columns are removed outright, with no copy of their JSON into
            // the single ControlloFreni column added below. Existing brake data from these columns
            // does not survive the upgrade.
            migrationBuilder.DropColumn(
                name: "ControlloFreniAsseAnteriore",
                table: "MasterCheck");

            migrationBuilder.DropColumn(
                name: "ControlloFreniAssePosteriore",
                table: "MasterCheck");

            // Only the in-use tyre column is dropped. The dismounted-tyre column is kept and
            // renamed below, so its stored JSON is the one that survives as ControlloPneumatici.
            migrationBuilder.DropColumn(
                name: "ControlloPneumaticiInUso",
                table: "MasterCheck");

            // These two drops act on the child table of controls, not on MasterCheck itself. The
            // target model no longer has ModelloEsitoPositivo or Opzionale for
            // ControlloMasterCheck, and its value template moves to the ModelloValore column added
            // below.
            migrationBuilder.DropColumn(
                name: "ModelloEsitoPositivo",
                table: "ControlliMasterCheck");

            migrationBuilder.DropColumn(
                name: "Opzionale",
                table: "ControlliMasterCheck");

            // A rename keeps every row's existing value, whereas a drop followed by an add would
            // empty the column. The target model maps the property ControlloPneumatici to this
            // renamed column with the same jsonb type, so no type change is needed.
            migrationBuilder.RenameColumn(
                name: "ControlloPneumaticiSmontati",
                table: "MasterCheck",
                newName: "ControlloPneumatici");

            // Adds a NOT NULL jsonb column to a table that may already hold rows. The SQL default
            // jsonb_build_object() fills each existing row with an empty JSON object, so the NOT
            // NULL constraint holds from the first moment. How an empty object reads back as a
            // Maybe value depends on the value conversion configured in the DbContext.
            migrationBuilder.AddColumn<Maybe<Identity>>(
                name: "IdTemplateMasterCheck",
                table: "SchedeDiLavoro",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");

            // The two new MasterCheck columns are jsonb and NOT NULL, matching IsRequired in the
            // target model. Unlike the other jsonb columns added here, neither call passes a
            // default value or default SQL.
            migrationBuilder.AddColumn<ControlloFreni>(
                name: "ControlloFreni",
                table: "MasterCheck",
                type: "jsonb",
                nullable: false);

            migrationBuilder.AddColumn<ControlloLampade>(
                name: "ControlloLampade",
                table: "MasterCheck",
                type: "jsonb",
                nullable: false);

            // Same pattern as IdTemplateMasterCheck: a required jsonb column whose SQL default
            // gives each existing control row an empty JSON object. The target model maps the
            // property ModelloValore to this column as Maybe<ModelloValoreControlloMasterCheck>.
            migrationBuilder.AddColumn<Maybe<ModelloValoreControlloMasterCheck>>(
                name: "ModelloValore",
                table: "ControlliMasterCheck",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");

            // Existing control rows get false as their value. No SQL type is passed, so the
            // provider picks the type for bool, and the target model records that type as boolean.
            migrationBuilder.AddColumn<bool>(
                name: "MostraNonVerificabile",
                table: "ControlliMasterCheck",
                nullable: false,
                defaultValue: false);

            // maxLength 250 becomes character varying(250), the same limit the target model gives
            // Testo. PostgreSQL rejects a longer value on insert or update instead of cutting it
            // short. Existing rows get the given default so the NOT NULL constraint holds.
            migrationBuilder.AddColumn<string>(
                name: "Testo",
                table: "ControlliMasterCheck",
                maxLength: 250,
                nullable: false,
                defaultValue: "");

            // A two-character limit, character varying(2) in the target model. Any longer value is
            // refused by PostgreSQL. The related template entity keeps its own Tipo as unbounded
            // text, so a value copied from there has to fit in two characters here.
            migrationBuilder.AddColumn<string>(
                name: "Tipo",
                table: "ControlliMasterCheck",
                maxLength: 2,
                nullable: false,
                defaultValue: "");
        }

        /// <summary>
        /// Returns the schema to its shape before Up. It first drops every column Up added, then
        /// renames ControlloPneumatici back, then re-creates the columns Up dropped. The re-created
        /// columns come back with no data, because Up discarded their contents.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Every value written into the columns Up added is lost here, including template ids
            // on work sheets and the new brake and lamp JSON.
            migrationBuilder.DropColumn(
                name: "IdTemplateMasterCheck",
                table: "SchedeDiLavoro");

            migrationBuilder.DropColumn(
                name: "ControlloFreni",
                table: "MasterCheck");

            migrationBuilder.DropColumn(
                name: "ControlloLampade",
                table: "MasterCheck");

            migrationBuilder.DropColumn(
                name: "ModelloValore",
                table: "ControlliMasterCheck");

            migrationBuilder.DropColumn(
                name: "MostraNonVerificabile",
                table: "ControlliMasterCheck");

            migrationBuilder.DropColumn(
                name: "Testo",
                table: "ControlliMasterCheck");

            migrationBuilder.DropColumn(
                name: "Tipo",
                table: "ControlliMasterCheck");

            // Reverses the rename, so the tyre data kept by Up returns under its earlier column
            // name with its contents intact.
            migrationBuilder.RenameColumn(
                name: "ControlloPneumatici",
                table: "MasterCheck",
                newName: "ControlloPneumaticiSmontati");

            // These jsonb columns are re-added as NOT NULL with no default, the same way Up added
            // ControlloFreni and ControlloLampade.
            migrationBuilder.AddColumn<ControlloPneumatici>(
                name: "ControlloPneumaticiInUso",
                table: "MasterCheck",
                type: "jsonb",
                nullable: false);

            migrationBuilder.AddColumn<ControlloFreni>(
                name: "ControlloFreniAssePosteriore",
                table: "MasterCheck",
                type: "jsonb",
                nullable: false);

            migrationBuilder.AddColumn<ControlloFreni>(
                name: "ControlloFreniAsseAnteriore",
                table: "MasterCheck",
                type: "jsonb",
                nullable: false);

            // The column is re-added as a plain ModelloValoreControlloMasterCheck rather than a
            // Maybe, and as NOT NULL jsonb with no default.
            migrationBuilder.AddColumn<ModelloValoreControlloMasterCheck>(
                name: "ModelloEsitoPositivo",
                table: "ControlliMasterCheck",
                type: "jsonb",
                nullable: false);

            // This is the only re-added column with an explicit SQL type. Its default of false
            // fills existing control rows so the NOT NULL constraint holds.
            migrationBuilder.AddColumn<bool>(
                name: "Opzionale",
                table: "ControlliMasterCheck",
                type: "boolean",
                nullable: false,
                defaultValue: false);
        }
        /// <summary>
        /// Describes each entity, column, index and relationship as they exist after Up. EF Core
        /// exposes this description as the migration's target model and uses it when it needs the
        /// model at this point. It is not executed against the database; changing it does not alter
        /// the schema that Up produces.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // MaxIdentifierLength 63 matches PostgreSQL's limit for identifier length, so names EF
            // Core generates for keys and indexes are shortened to fit. The value-generation
            // strategy annotation applies to generated numeric keys; every key below is a uuid.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // The Addetto block shows the column set that recurs in the aggregates below: a uuid
            // Id key, CreatedBy and LastModifiedBy as required jsonb, CreationDate and
            // LastModifiedDate as timestamp with time zone, a Deleted flag with DeletedBy and
            // DeletedDate, and a Version concurrency token. Entities are named by their full type
            // name as strings, so this model does not depend on the current CLR types.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
                {
                    // The key is a uuid, and no value-generation setting appears, so the Id must
                    // be set before the row is inserted or comes from another convention.
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<string>("Cognome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // The user record is stored as a whole JSON document in one column. Querying
                    // on its fields needs jsonb operators, not a plain column comparison.
                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // A PostgreSQL timestamp with time zone stores an instant and not the zone it
                    // was written in. A ZonedDateTime written here keeps its moment in time but
                    // not its original zone.
                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    // The Maybe is stored as required jsonb. The column can never hold SQL NULL,
                    // so "no value" has to be written inside the JSON document itself.
                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // DeletedDate is stored as JSON, while CreationDate and LastModifiedDate use a
                    // native timestamp type. Date comparisons in SQL work directly on the latter
                    // two but need JSON extraction for this one.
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

                    // Ruolo and Stato each allow a single character. A longer code is refused by
                    // PostgreSQL rather than cut short.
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

                    // Marked as a concurrency token: EF Core adds the original Version to the
                    // WHERE clause of UPDATE and DELETE. If no row matches, SaveChanges throws
                    // DbUpdateConcurrencyException. numeric(20,0) holds whole numbers of up to 20
                    // digits, which is enough for the full unsigned 64-bit range.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Addetti");
                });

            // Centro links to its owner by a plain uuid, IdProprieta. No foreign key is declared
            // for it, so the database does not check that the owner row exists.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // CodiceCentro is unbounded text. Its index at the end of this block is not
                    // unique, so two centres may share a code as far as the database is concerned.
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

                    // The contact details live in one required jsonb document instead of separate
                    // columns.
                    b.Property<Recapito>("Recapito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // Both indexes are plain non-unique indexes, using the default method since no
                    // method annotation is given. They speed up lookups by code and by owner.
                    b.HasIndex("CodiceCentro");

                    b.HasIndex("IdProprieta");

                    b.ToTable("Centri");
                });

            // Cliente keeps both a B2B and a B2C registry as separate Maybe jsonb columns. The
            // schema does not force exactly one of them to hold a value.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Maybe<InformativaPrivacy>>("AccettazionePrivacy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaClienteB2B>>("AnagraficaB2B")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaClienteB2C>>("AnagraficaB2C")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The external CRM and ERP codes are jsonb documents. The gin indexes declared
                    // later in this block cover them.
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

                    b.Property<Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Tipo is capped at three characters, the same length as Veicolo.TipoCliente
                    // further down.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("character varying(3)")
                        .HasMaxLength(3);

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // A gin index on a jsonb column serves PostgreSQL's containment and
                    // key-existence operators such as @> and ?. It does not help a plain equality
                    // test on the whole column, and it does not enforce uniqueness.
                    b.HasIndex("CodiceCrm")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("IdProprieta");

                    b.ToTable("Clienti");
                });

            // ConfigurazioneCentro refers to its centre by a plain uuid, with no index and no
            // foreign key in this model.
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

                    // Both counts are non-nullable integer columns. The schema sets no range for
                    // them, so any limit on negative or large values has to come from the domain
                    // code.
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

            // MarcaPneumatico has no centre or owner column, so each row is shared across the
            // whole database rather than scoped to one centre.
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

                    b.ToTable("MarchePneumatici");
                });

            // After Up, MasterCheck has three check columns: ControlloFreni, ControlloLampade and
            // the renamed ControlloPneumatici. All three are required jsonb, matching the NOT NULL
            // columns Up leaves behind. Its controls are rows in ControlliMasterCheck, linked at
            // the end of this method.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<ControlloFreni>("ControlloFreni")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ControlloLampade>("ControlloLampade")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ControlloPneumatici>("ControlloPneumatici")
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

                    // The work-sheet link is a uuid with no foreign key and no index in this
                    // model. Deleting a work sheet does not touch its master check, unlike the
                    // cascade from MasterCheck to its controls.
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

                    // The table name is singular here, whereas most tables in this model use
                    // plural names. Code or SQL that names the table directly must use this exact
                    // string.
                    b.ToTable("MasterCheck");
                });

            // ModelloControlloMasterCheck holds the same MostraNonVerificabile, Testo, Tipo and
            // value-template fields that Up adds to ControlliMasterCheck. Column types differ
            // between the two: here Tipo is text, and the value template is stored under the name
            // Valore.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b =>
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

                    b.Property<Maybe<EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdCentro is an optional jsonb identity here, while Addetto, Ponte and others
                    // use a required uuid. A row with no centre is allowed, and the centre id
                    // cannot be indexed or constrained as a plain uuid.
                    b.Property<Maybe<Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // A non-nullable boolean column. Up adds the same flag to ControlliMasterCheck
                    // with false for existing rows.
                    b.Property<bool>("MostraNonVerificabile")
                        .HasColumnType("boolean");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("text");

                    // Limited to 250 characters, the same limit Up gives Testo on
                    // ControlliMasterCheck.
                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    // Tipo is unbounded text here but only character varying(2) in
                    // ControlliMasterCheck. A template value of more than two characters would be
                    // rejected by PostgreSQL when written into a control row.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("text");

                    // The property is named Valore here, while the control-row counterpart is
                    // ModelloValore. Both hold a Maybe<ModelloValoreControlloMasterCheck> as
                    // required jsonb.
                    b.Property<Maybe<ModelloValoreControlloMasterCheck>>("Valore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliControlloMasterCheck");
                });

            // ModelloServizio stores its code as text and its description within 250 characters.
            // IdCentro is the optional jsonb form, as in ModelloControlloMasterCheck.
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

                    // numeric with no precision or scale stores the exact decimal value PostgreSQL
                    // receives, without rounding to a fixed number of digits. Lavoro stores its
                    // own PrezzoUnitario as a jsonb Importo, so prices are not held the same way
                    // in both tables.
                    b.Property<decimal>("PrezzoUnitario")
                        .HasColumnName("PrezzoUnitario")
                        .HasColumnType("numeric");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliServizio");
                });

            // PacchettoServizi groups service ids. The ids live inside one jsonb document, not in
            // a link table.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.PacchettoServizi", b =>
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

                    // Because Servizi is a single jsonb array, the database does not check that
                    // each id names an existing ModelloServizio. Changing one element rewrites the
                    // whole column value.
                    b.Property<IReadOnlyCollection<Identity>>("Servizi")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("PacchettiServizi");
                });

            // Ponte belongs to a centre through a required uuid and has a one-character Stato
            // code, the same pattern as Addetto.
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

            // Proprieta keeps its code, VAT number and company name as unbounded text. None of
            // them is indexed or unique in this model.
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

            // SchedaDiLavoro links to its centre and client by required uuids, each indexed below,
            // and to its vehicle and master-check template by optional jsonb identities. Its
            // Lavori rows are owned through the cascade relationship at the end of this method.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Maybe<IspezioneVeicolo>>("AnalisiVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Appuntamento>>("Appuntamento")
                        .IsRequired()
                        .HasColumnType("jsonb");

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

                    b.Property<Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<Guid>("IdCliente")
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid");

                    // This is the column Up adds with an empty JSON object as the default for
                    // existing rows. It is not indexed, so finding work sheets by template means
                    // scanning or extracting from the JSON.
                    b.Property<Maybe<Identity>>("IdTemplateMasterCheck")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Identity>>("IdVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<Maybe<Note>>("NoteCliente")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Note>>("NoteInterne")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.HasIndex("CodiceCrm")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    // Plain indexes on the two uuid links support lookups of all work sheets for
                    // one centre or one client. They are not unique, so many sheets may share a
                    // centre or a client.
                    b.HasIndex("IdCentro");

                    b.HasIndex("IdCliente");

                    b.ToTable("SchedeDiLavoro");
                });

            // TemplateMasterCheck keeps its whole list of controls in a single jsonb column. The
            // template's controls therefore have no rows and no keys of their own, unlike
            // ControlliMasterCheck.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnName("Codice")
                        .HasColumnType("text");

                    // The collection is stored and loaded as one JSON value. Editing one control
                    // rewrites the entire array, and no index or constraint reaches inside it.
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

            // TemplateModelliServizi belongs to a centre through a required uuid and stores its
            // service models as one jsonb array.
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

                    // Like Controlli on TemplateMasterCheck, the list of models is a single JSON
                    // value, with no per-item rows or foreign keys.
                    b.Property<IReadOnlyCollection<ModelloServizioTemplateModelliServizi>>("Modelli")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("TemplateModelliServizi");
                });

            // UtenteApi is the only entity here with a unique index, on Username. Centre and owner
            // are optional jsonb identities, so a user row may carry neither of them.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.UtenteApi", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<bool>("Abilitato")
                        .HasColumnType("boolean");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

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

                    // The display name allows up to 128 characters, longer than the 50-character
                    // Nome used elsewhere in this model.
                    b.Property<string>("Denominazione")
                        .IsRequired()
                        .HasColumnType("character varying(128)")
                        .HasMaxLength(128);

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

                    b.Property<string>("Password")
                        .IsRequired()
                        .HasColumnName("Password")
                        .HasColumnType("text");

                    b.Property<Maybe<ResetPasswordToken>>("ResetPasswordToken")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // LocalDateTime has no zone or offset, and here it is stored as JSON rather
                    // than a timestamp column. The column holds a wall-clock value that cannot be
                    // placed on the timeline without extra context.
                    b.Property<Maybe<LocalDateTime>>("UltimoAccesso")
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

                    // A unique index: inserting or updating a row to a Username that another row
                    // already has fails in PostgreSQL. Because text comparison is case sensitive
                    // by default, two names that differ only in case are treated as different.
                    b.HasIndex("Username")
                        .IsUnique();

                    b.ToTable("UtentiApi");
                });

            // Veicolo links to its client and owner by required, indexed uuids. It stores driver,
            // manager and vehicle details as optional jsonb documents.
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

                    b.Property<Maybe<AnagraficaPersona>>("Driver")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaGestore>>("Gestore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdCliente")
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<Maybe<InformazioniVeicolo>>("Informazioni")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Targa")
                        .IsRequired()
                        .HasColumnName("Targa")
                        .HasColumnType("text");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("text");

                    // A three-character code, the same length as Cliente.Tipo.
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

                    b.HasIndex("IdCliente");

                    b.HasIndex("IdProprieta");

                    // The index on Targa is not unique, so the database accepts two vehicles with
                    // the same plate.
                    b.HasIndex("Targa");

                    b.ToTable("Veicoli");
                });

            // ControlloMasterCheck is an entity owned by MasterCheck, not an aggregate, so it has
            // no audit or Version columns. Its table has the shape Up produces: the dropped
            // columns are gone, and ModelloValore, MostraNonVerificabile, Testo and Tipo are
            // present.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Maybe<EsitoControlloMasterCheck>>("Esito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // MasterCheckId is a shadow-style foreign key declared only as a uuid here.
                    // The relationship that gives it meaning is set in the second
                    // ControlloMasterCheck block below.
                    b.Property<Guid>("MasterCheckId")
                        .HasColumnType("uuid");

                    // Both templates are required jsonb Maybe values, so each control row carries
                    // its own copy of the negative-outcome model and of the value model.
                    b.Property<Maybe<EsitoNegativoModelloControlloMasterCheck>>("ModelloEsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ModelloValoreControlloMasterCheck>>("ModelloValore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("MostraNonVerificabile")
                        .HasColumnType("boolean");

                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    // At most two characters; see the note on Tipo in ModelloControlloMasterCheck
                    // for how this differs from the template.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("character varying(2)")
                        .HasMaxLength(2);

                    b.HasKey("Id");

                    // The index on the foreign key speeds up loading a master check's controls and
                    // the cascade delete from MasterCheck.
                    b.HasIndex("MasterCheckId");

                    b.ToTable("ControlliMasterCheck");
                });

            // Lavoro is a child entity of SchedaDiLavoro with no audit or Version columns. Its
            // price and quantity are optional jsonb values, and its assignee and service model are
            // optional jsonb identities without foreign keys.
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

                    // Stored as an optional JSON Importo, unlike ModelloServizio.PrezzoUnitario,
                    // which is a numeric column. Copying a price from one to the other means
                    // converting between the two forms.
                    b.Property<Maybe<Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("text");

                    b.HasKey("Id");

                    // A gin index on the external code supports jsonb containment queries on
                    // Lavori, the same approach used for CodiceCrm and CodiceErp elsewhere.
                    b.HasIndex("CodiceEsterno")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("Lavori");
                });

            // A second Entity call on the same type name returns the same builder. The
            // relationship set here merges with the columns declared in the first block rather
            // than defining a new entity.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    // A required one-to-many link from MasterCheck to its controls, with
                    // navigation Controlli on the master check. Cascade means deleting a
                    // MasterCheck row also deletes its ControlliMasterCheck rows. IsRequired means
                    // a control cannot exist without a master check.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                        .WithMany("Controlli")
                        .HasForeignKey("MasterCheckId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    // The same required cascade pattern links Lavori to SchedeDiLavoro through
                    // SchedaDiLavoroId, with navigation Lavori on the work sheet. Deleting a work
                    // sheet row removes all its jobs.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("Lavori")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
        }
    }
}
