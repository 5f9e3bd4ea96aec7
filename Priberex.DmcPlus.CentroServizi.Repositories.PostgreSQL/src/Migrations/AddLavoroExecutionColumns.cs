/*
 * Changes the Lavori table so each job row records whether it is done and an optional execution
 * signature. Up adds a NOT NULL boolean Eseguito that defaults to false and a NOT NULL jsonb
 * FirmaEsecuzione that defaults to an empty JSON object, and Down drops both again.
 * BuildTargetModel creates nothing in the database. It declares every entity, view, index and
 * relationship of the context as they stand after Up, and EF Core compares the next model change
 * against it. Up needs Lavori to exist already, so earlier migrations of this context must have
 * been applied first.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// Binds this migration to CentroServiziDbContext. EF Core applies it only to databases handled
    /// by that context.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20201222133447_y89")]
    public class AddLavoroExecutionColumns : Migration
    {
        /// <summary>
        /// Applying: adds the two execution columns to the jobs table. Both must exist before the
        /// updated Lavoro entity is read or saved.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is NOT NULL, so PostgreSQL needs a value for rows that already exist in
            // Lavori. The default of false gives every existing job the value "not done". Without
            // a default, adding a NOT NULL column to a table that has rows fails.
            migrationBuilder.AddColumn<bool>(
                name: "Eseguito",
                table: "Lavori",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            // The column is declared NOT NULL. An empty Maybe<FirmaAddetto> is therefore stored as
            // a JSON value inside the jsonb column, not as SQL NULL. SQL checks for a missing
            // signature must inspect the JSON rather than use IS NULL.
            migrationBuilder.AddColumn<Maybe<FirmaAddetto>>(
                name: "FirmaEsecuzione",
                table: "Lavori",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");
        }

        /// <summary>
        /// Rollback removes both columns added by Up. Whatever they held (done flags and execution
        /// signatures) is lost and is not restored by running Up again.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping Eseguito first has no special reason. The two columns are independent and
            // neither has an index or constraint in this model, so either order leaves the same
            // schema. After rollback, any model that still maps these two properties produces SQL
            // that names columns that no longer exist, and that SQL fails at run time.
            migrationBuilder.DropColumn(
                name: "Eseguito",
                table: "Lavori");

            // Drops the signature column; its contents are lost on rollback.
            migrationBuilder.DropColumn(
                name: "FirmaEsecuzione",
                table: "Lavori");
        }

        /// <summary>
        /// This is the full model as it stands after this migration. EF Core compares the next
        /// model change against this snapshot to work out the next migration. It has to describe
        /// exactly the schema Up leaves behind, including the two Lavori columns added here.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Key columns use PostgreSQL identity by default, which allows explicit values to be
            // inserted. 63 is PostgreSQL's identifier length limit: longer table, column, index or
            // constraint names are truncated, and two long names can collide after truncation.
            modelBuilder.UseIdentityByDefaultColumns()
                .HasAnnotation("Relational:MaxIdentifierLength", 63)
                .HasAnnotation("ProductVersion", "5.0.0");

            // Addetto maps to the Addetti table. Entities are named by their full type name as a
            // string, so this method refers to no domain class directly. The generic Property<T>
            // calls only carry the CLR type that EF Core needs to choose a column mapping.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
                {
                    // The key column name is pinned with HasColumnName and stored as PostgreSQL
                    // uuid. No default and no value generation are declared for it, so every
                    // insert must already carry its Guid.
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // A required string maps to NOT NULL character varying(50). PostgreSQL raises
                    // an error for a longer value, except that trailing excess made only of spaces
                    // is cut off silently.
                    b.Property<string>("Cognome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // UserInfo is not wrapped in Maybe, so every row carries a creator value as
                    // JSON. The jsonb column links to no user table, so the database cannot check
                    // that the recorded user exists.
                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // A ZonedDateTime maps to timestamp with time zone. PostgreSQL keeps only the
                    // UTC instant, so the original zone is not stored and comes back as UTC when
                    // read.
                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    // A plain NOT NULL boolean with no declared default, so each insert must
                    // supply it. DeletedBy and DeletedDate below hold the optional details that go
                    // with it, as JSON.
                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    // IsRequired on a Maybe property makes the column NOT NULL. "No value" lives
                    // inside the JSON, so the database never holds NULL here.
                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Unlike CreationDate, the optional deletion date is stored as JSON inside
                    // jsonb, not as a timestamp column. Date comparisons on it in SQL work on JSON
                    // content, and an ordinary timestamp index does not apply.
                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // A NOT NULL uuid with no relationship or index declared for it. The database
                    // neither checks that the referenced Centro exists nor speeds up filtering
                    // Addetti by centre; such a filter scans the table.
                    b.Property<Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    // The last modifier is required JSON, like CreatedBy, so an update that leaves
                    // it unset still writes whatever value the entity holds.
                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // NodaTime's ZonedDateTime is a struct, so the property is non-nullable and
                    // the column is NOT NULL without IsRequired. The same holds for every bool,
                    // int, Guid and decimal property in this model.
                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // The same 50-character limit as Cognome. The two names are checked
                    // separately, each against its own limit.
                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // The role is a one-character code. The database rejects any value longer than
                    // one character.
                    b.Property<string>("Ruolo")
                        .IsRequired()
                        .HasMaxLength(1)
                        .HasColumnName("Ruolo")
                        .HasColumnType("character varying(1)");

                    // Also a single-character code, like Ruolo. A value such as "AB" makes the
                    // insert or update fail rather than being shortened.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasMaxLength(1)
                        .HasColumnName("Stato")
                        .HasColumnType("character varying(1)");

                    // Version is the optimistic concurrency token. EF Core adds it to the WHERE
                    // clause of every UPDATE and DELETE on this table, and it raises
                    // DbUpdateConcurrencyException when no row matches because another writer
                    // changed Version. numeric(20,0) holds any 64-bit unsigned value, which has at
                    // most 20 digits (18446744073709551615).
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    // The primary key makes PostgreSQL build a unique index on Id, so lookups by
                    // key need no HasIndex. Every table below uses the same single-column Id key.
                    b.HasKey("Id");

                    // The table name is given explicitly, so renaming the entity class alone would
                    // not rename the table.
                    b.ToTable("Addetti");
                });

            // Centro maps to Centri. It carries the same audit columns as Addetto: creator and
            // last modifier as JSON, their times as timestamp with time zone, and the Deleted flag
            // with its optional JSON details.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // text has no length limit, unlike the character varying columns. A code of
                    // any length is accepted, and the non-unique index declared below is the only
                    // database rule on it.
                    b.Property<string>("CodiceCentro")
                        .IsRequired()
                        .HasColumnName("CodiceCentro")
                        .HasColumnType("text");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Creation time maps to timestamp with time zone, like LastModifiedDate. No
                    // default is declared, so each insert must send it.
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

                    // This uuid is indexed below but, like every Id-prefixed uuid column in this
                    // model, it has no foreign key. A Centro row can therefore point at a
                    // Proprieta that does not exist.
                    b.Property<Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Even an optional plain string is stored as jsonb. SQL that compares NomeErp
                    // with a text value must use JSON operators rather than a direct equality on
                    // text.
                    b.Property<Maybe<string>>("NomeErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Contact data is held as a single required jsonb value.
                    b.Property<Recapito>("Recapito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The same concurrency token as on Addetti. An update that carries a stale
                    // Version matches no row and fails with a concurrency exception instead of
                    // overwriting the newer data.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // A non-unique index: the same centre code can appear on several rows.
                    b.HasIndex("CodiceCentro");

                    // A default btree index, unlike the GIN indexes used for jsonb columns
                    // elsewhere. It serves equality and range lookups on the uuid.
                    b.HasIndex("IdProprieta");

                    b.ToTable("Centri");
                });

            // Cliente maps to Clienti. AnagraficaB2B and AnagraficaB2C are two separate optional
            // jsonb columns, and nothing in this mapping requires exactly one of them to hold a
            // value.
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

                    // CodiceCrm and CodiceErp share the CodiceEsterno type. Each gets its own GIN
                    // index further down, so queries on either column can use an index.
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

                    // The CRM and ERP version markers are optional strings kept as JSON, not as
                    // text columns.
                    b.Property<Maybe<string>>("CrmVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<string>>("ErpVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Clienti has an index on IdProprieta but none on IdCentro, so filtering
                    // clients by centre scans the table.
                    b.Property<Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // The client type is at most three characters long.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnName("Tipo")
                        .HasColumnType("character varying(3)");

                    // Version is the same numeric(20,0) concurrency token as on the other
                    // aggregates. A concurrent change to any column of the row makes the losing
                    // save fail rather than merge.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // GIN indexes on jsonb serve containment and key-existence operators such as
                    // @> and ?. A default btree index would not speed up lookups by fields inside
                    // the external code.
                    NpgsqlIndexBuilderExtensions.HasMethod(b.HasIndex("CodiceCrm"), "gin");

                    // Each GIN index covers one column. A query that tests both codes can still
                    // use both indexes, because PostgreSQL can combine index results with a bitmap
                    // AND.
                    NpgsqlIndexBuilderExtensions.HasMethod(b.HasIndex("CodiceErp"), "gin");

                    // Speeds up lookups of clients by property. Duplicate values are allowed.
                    b.HasIndex("IdProprieta");

                    b.ToTable("Clienti");
                });

            // ConfigurazioneCentro maps to ConfigurazioniCentro. Each row has its own Id and
            // points at a centre through IdCentro.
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

                    // IdCentro has neither an index nor a unique constraint. The database
                    // therefore allows several configuration rows for the same centre, and finding
                    // one scans the table.
                    b.Property<Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Plain integer columns: the database imposes no range and accepts negative
                    // values.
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

            // ConfigurazioneSistema maps to ConfigurazioniSistema. Its columns are the usual audit
            // set plus IdTemplateMasterCheckPredefinito and Lingua.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneSistema", b =>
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

                    // A required uuid with no foreign key to TemplateMasterCheck. Deleting the
                    // referenced template leaves this value pointing at a row that no longer
                    // exists, and the database does not object.
                    b.Property<Guid>("IdTemplateMasterCheckPredefinito")
                        .HasColumnName("IdTemplateMasterCheckPredefinito")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Lingua is unbounded text, stored like UtenteApi's Culture. The database
                    // checks neither column against a list of allowed values.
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

            // MarcaPneumatico maps to MarchePneumatici. Nome has no unique index, so two brands
            // with the same name can exist side by side.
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
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("MarchePneumatici");
                });

            // MasterCheck maps to a table of the same name. Its controls live in
            // ControlliMasterCheck and are tied to it by the required, cascading relationship
            // declared near the end of this method.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<bool>("ChilometriValidati")
                        .HasColumnType("boolean");

                    // ControlloFreni, ControlloLampade and ControlloPneumatici are required
                    // values, not Maybe. Each is serialised whole into its own jsonb column, so
                    // changing any part of one rewrites that whole column value.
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

                    // A plain uuid with no foreign key and no index. The child tables of
                    // SchedaDiLavoro reference their sheet through SchedaDiLavoroId, but a
                    // MasterCheck only records the sheet id here, and the database does not check
                    // it.
                    b.Property<Guid>("IdSchedaDiLavoro")
                        .HasColumnName("IdSchedaDiLavoro")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Validato and ValidatoConErrori are independent NOT NULL booleans, so the
                    // database accepts any combination of the two.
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

            // ModelloControlloMasterCheck maps to ModelliControlloMasterCheck. Several of its
            // columns, such as EsitoNegativo, Valore, Testo and the Mostra flags, appear again on
            // ControlloMasterCheck with the same types.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Codice is unbounded text with no index. At the database level codes are
                    // neither unique nor fast to search.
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

                    // The centre identity is optional and stored in jsonb, so it carries no
                    // foreign key constraint and no uuid index.
                    b.Property<Maybe<Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // MostraNonVerificabile and MostraPulsantiSiNo are NOT NULL booleans with no
                    // declared default, so every insert sets both.
                    b.Property<bool>("MostraNonVerificabile")
                        .HasColumnType("boolean");

                    b.Property<bool>("MostraPulsantiSiNo")
                        .HasColumnType("boolean");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<bool>("NonModificabile")
                        .HasColumnType("boolean");

                    // Stato here is unbounded text, whereas Addetti and Ponti limit their Stato to
                    // one character.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("text");

                    // Testo is limited to 250 characters, the same as ControlloMasterCheck.Testo,
                    // so a text that fits here also fits there.
                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

                    // Tipo is unbounded text here but character varying(2) on
                    // ControlloMasterCheck. A value longer than two characters is accepted here
                    // and rejected there.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("text");

                    // Valore and EsitoNegativo are optional JSON values. Their shape comes from
                    // how their types are serialised, not from the column, which accepts any valid
                    // JSON.
                    b.Property<Maybe<ModelloValoreControlloMasterCheck>>("Valore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliControlloMasterCheck");
                });

            // ModelloServizio maps to ModelliServizio. Its PrezzoUnitario is an exact numeric
            // column, while Lavoro and LavoroAddizionale keep their unit price as an optional
            // Importo in jsonb.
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

                    // Descrizione allows 250 characters here, Lavoro allows 100 and
                    // LavoroAddizionale 50. Copying a long description onto a job can therefore
                    // fail at the database.
                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

                    // IdCentro is an optional identity in jsonb. The database accepts rows with no
                    // centre, and no index covers this column.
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
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // numeric without precision or scale stores the price exactly and never rounds
                    // it at the column level.
                    b.Property<decimal>("PrezzoUnitario")
                        .HasColumnName("PrezzoUnitario")
                        .HasColumnType("numeric");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliServizio");
                });

            // PacchettoServizi maps to PacchettiServizi. Its columns match ModelloServizio, except
            // that it has the Servizi list where ModelloServizio has a price.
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
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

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
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // The services are a list of identities inside jsonb. The database has no
                    // foreign key checking that each entry exists in ModelliServizio.
                    b.Property<IReadOnlyCollection<Identity>>("Servizi")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("PacchettiServizi");
                });

            // Ponte maps to Ponti. Like Addetto, it belongs to a centre through a plain, unindexed
            // IdCentro uuid and carries a one-character Stato.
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

                    // No index on IdCentro, so listing the Ponti of one centre scans the table.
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
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasMaxLength(1)
                        .HasColumnName("Stato")
                        .HasColumnType("character varying(1)");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Ponti");
                });

            // Proprieta maps to a table of the same name. Its code and the two identifiers below
            // are unbounded text with no indexes, so none of them is unique in the database.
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

                    // With no unique index on PartitaIva, two Proprieta rows may carry the same
                    // value.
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

            // SchedaDiLavoro maps to SchedeDiLavoro and is the parent of six child collections.
            // Each child table joins it through a nullable SchedaDiLavoroId column with cascading
            // delete. It also has the same CodiceCrm and CodiceErp pair with GIN indexes as
            // Clienti and Veicoli.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // The appointment is optional JSON. SchedaDiLavoroView carries it as well,
                    // next to its DataAppuntamento and OraAppuntamento columns.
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

                    b.Property<Maybe<string>>("CrmVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The optional year and month is kept as JSON, so SQL comparisons on it work
                    // on JSON content, not on a date.
                    b.Property<Maybe<YearMonth>>("DataProssimaRevisione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // LocalDateTime carries no zone or offset. Stored as JSON, it keeps the
                    // wall-clock value the code supplied, unlike the ZonedDateTime audit columns,
                    // which hold a UTC instant.
                    b.Property<Maybe<LocalDateTime>>("DataTermine")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<string>>("ErpVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdCentro and IdCliente are plain uuids, indexed below for filtering sheets
                    // by centre or by client. Neither has a foreign key.
                    b.Property<Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<Guid>("IdCliente")
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid");

                    // IdTemplateMasterCheck is required but has no index and no constraint.
                    b.Property<Guid>("IdTemplateMasterCheck")
                        .HasColumnName("IdTemplateMasterCheck")
                        .HasColumnType("uuid");

                    // The vehicle link is an optional identity in jsonb, so it carries no foreign
                    // key constraint to Veicoli.
                    b.Property<Maybe<Identity>>("IdVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<IspezioneVeicolo>>("IspezioneVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Kilometri>>("KilometriAttuali")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // NoteCliente and NoteInterne are two separate optional Note values, each in
                    // its own column, so either can be set without the other.
                    b.Property<Maybe<Note>>("NoteCliente")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Note>>("NoteInterne")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("OrigineErp")
                        .HasColumnType("boolean");

                    // Stato is unbounded text here as well.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("text");

                    // TipoCliente uses the same three-character limit as Cliente.Tipo and
                    // Veicolo.TipoCliente, so a client type copied between these columns always
                    // fits.
                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnName("TipoCliente")
                        .HasColumnType("character varying(3)");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // GIN indexes on both external codes, as on Clienti and Veicoli.
                    NpgsqlIndexBuilderExtensions.HasMethod(b.HasIndex("CodiceCrm"), "gin");

                    NpgsqlIndexBuilderExtensions.HasMethod(b.HasIndex("CodiceErp"), "gin");

                    b.HasIndex("IdCentro");

                    b.HasIndex("IdCliente");

                    b.ToTable("SchedeDiLavoro");
                });

            // TemplateMasterCheck maps to a table of the same name. Its controls are not child
            // rows but a single ImmutableList serialised into Controlli.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnName("Codice")
                        .HasColumnType("text");

                    // The whole list of controls sits in one jsonb value, so any change to one
                    // control rewrites the entire column.
                    b.Property<ImmutableList<ModelloControlloTemplateMasterCheck>>("Controlli")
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

                    // This template's centre is optional JSON, while TemplateModelliServizi ties
                    // its template to a centre with a required uuid.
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
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // Stato is unbounded text with no index.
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

            // TemplateModelliServizi maps to a table of the same name. A required uuid ties each
            // template to one centre, and its models are stored as JSON.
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

                    // Required but not indexed, so the database allows several templates per
                    // centre and finding them scans the table.
                    b.Property<Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // The template's models are one jsonb value with no database-level link to
                    // ModelliServizio.
                    b.Property<IReadOnlyCollection<ModelloServizioTemplateModelliServizi>>("Modelli")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("TemplateModelliServizi");
                });

            // UtenteApi maps to UtentiApi. It is the only entity in this model with a unique
            // index, on Username.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.UtenteApi", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Non-nullable boolean: every API user row must state whether it is enabled.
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

                    // Denominazione allows up to 128 characters, more than the 50 used for names
                    // elsewhere.
                    b.Property<string>("Denominazione")
                        .IsRequired()
                        .HasMaxLength(128)
                        .HasColumnType("character varying(128)");

                    // Email is unbounded text with no index, so the database lets two API users
                    // share an address.
                    b.Property<string>("Email")
                        .IsRequired()
                        .HasColumnName("Email")
                        .HasColumnType("text");

                    // IdCentro and IdProprieta are both optional JSON identities. The database
                    // accepts a user with either, both or neither set.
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

                    // The reset token is optional and stored in jsonb inside the user row.
                    b.Property<Maybe<ResetPasswordToken>>("ResetPasswordToken")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The last access time is an optional LocalDateTime in JSON, so it carries no
                    // zone.
                    b.Property<Maybe<LocalDateTime>>("UltimoAccesso")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Username is unbounded text. The unique index below is what keeps it unique.
                    b.Property<string>("Username")
                        .IsRequired()
                        .HasColumnName("Username")
                        .HasColumnType("text");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    // With both this primary key and the unique Username index, an insert that
                    // breaks either rule is rejected.
                    b.HasKey("Id");

                    // The unique index makes the database reject a second API user with the same
                    // Username. The comparison is that of the text column, so names that differ
                    // only in case count as different.
                    b.HasIndex("Username")
                        .IsUnique();

                    b.ToTable("UtentiApi");
                });

            // Veicolo maps to Veicoli and belongs to a client, a property and a centre through
            // three required uuids. IdCliente and IdProprieta are indexed below; IdCentro is not.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // The same external code pair as on Clienti and SchedeDiLavoro, each with its
                    // own GIN index below.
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

                    b.Property<Maybe<string>>("CrmVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Driver and Gestore are optional JSON values, not links to rows in other
                    // tables.
                    b.Property<Maybe<AnagraficaPersona>>("Driver")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<string>>("ErpVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaGestore>>("Gestore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<Guid>("IdCliente")
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    // Informazioni is optional. SchedaDiLavoroView exposes a value of the same
                    // InformazioniVeicolo type under the name InformazioniVeicolo.
                    b.Property<Maybe<InformazioniVeicolo>>("Informazioni")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Targa is required text here. The index declared below on it is not unique.
                    b.Property<string>("Targa")
                        .IsRequired()
                        .HasColumnName("Targa")
                        .HasColumnType("text");

                    // Tipo is unbounded text. VeicoloView exposes it with the same mapping.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("text");

                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnName("TipoCliente")
                        .HasColumnType("character varying(3)");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    NpgsqlIndexBuilderExtensions.HasMethod(b.HasIndex("CodiceCrm"), "gin");

                    NpgsqlIndexBuilderExtensions.HasMethod(b.HasIndex("CodiceErp"), "gin");

                    // Btree indexes for filtering vehicles by client and by property. Neither
                    // column has a foreign key.
                    b.HasIndex("IdCliente");

                    b.HasIndex("IdProprieta");

                    // A non-unique index on the plate, so several vehicle rows may share a plate.
                    b.HasIndex("Targa");

                    b.ToTable("Veicoli");
                });

            // ControlloMasterCheck maps to ControlliMasterCheck. Unlike the aggregates above, it
            // has no audit columns and no Version, so it has no concurrency token of its own.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Esito is optional, so a control row can exist with no outcome recorded.
                    b.Property<Maybe<EsitoControlloMasterCheck>>("Esito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Required foreign key column, indexed below for loading a MasterCheck's
                    // controls.
                    b.Property<Guid>("MasterCheckId")
                        .HasColumnType("uuid");

                    // ModelloEsitoNegativo and ModelloValore use the same types as EsitoNegativo
                    // and Valore on ModelloControlloMasterCheck. Each control row stores its own
                    // values of those types rather than referring to a model row.
                    b.Property<Maybe<EsitoNegativoModelloControlloMasterCheck>>("ModelloEsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ModelloValoreControlloMasterCheck>>("ModelloValore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("MostraNonVerificabile")
                        .HasColumnType("boolean");

                    b.Property<bool>("MostraPulsantiSiNo")
                        .HasColumnType("boolean");

                    // Obbligatorio is a NOT NULL boolean with no default in this model.
                    b.Property<bool>("Obbligatorio")
                        .HasColumnType("boolean");

                    // The display order of controls is a plain integer. The database does not
                    // enforce uniqueness or a range.
                    b.Property<int>("Ordine")
                        .HasColumnType("integer");

                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

                    // The control type is at most two characters long.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasMaxLength(2)
                        .HasColumnName("Tipo")
                        .HasColumnType("character varying(2)");

                    b.HasKey("Id");

                    // PostgreSQL does not index referencing columns on its own. Without this
                    // index, both loading a MasterCheck's controls and cascading a MasterCheck
                    // delete would scan ControlliMasterCheck.
                    b.HasIndex("MasterCheckId");

                    b.ToTable("ControlliMasterCheck");

                    // The text is written as a comment on the table in the database. Changing or
                    // removing it alters the schema, and the next migration will pick that up.
                    b.HasComment("AutomaticEagerLoading");
                });

            // Job entity as of this migration, including the done flag and the execution
            // signature.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    // Lavoro's key, like every key here, is a uuid with an explicit column name.
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Categoria is required, unbounded text. The optional ERP category next to it
                    // is JSON.
                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnName("Categoria")
                        .HasColumnType("text");

                    b.Property<Maybe<string>>("CategoriaErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // CodiceArticolo gets a GIN index below, as it does on LavoriAddizionali.
                    b.Property<Maybe<CodiceEsterno>>("CodiceArticolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Job descriptions are limited to 100 characters; the database rejects longer
                    // ones.
                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    // Matches the column added in Up: NOT NULL boolean, false for jobs recorded
                    // before this migration.
                    b.Property<bool>("Eseguito")
                        .HasColumnType("boolean");

                    // Matches the column added in Up: a NOT NULL jsonb whose JSON content carries
                    // the optional signature.
                    b.Property<Maybe<FirmaAddetto>>("FirmaEsecuzione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The assigned Addetto, the model and the assigned Ponte are optional
                    // identities in JSON. None of them is a foreign key, and the database does not
                    // check that the referenced rows exist.
                    b.Property<Maybe<Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Identity>>("IdModelloLavoro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Identity>>("IdPonteAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The ERP row number is an optional integer stored as JSON, not as an integer
                    // column.
                    b.Property<Maybe<int>>("NumeroRigaErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The unit price is an optional Importo in JSON, unlike the exact numeric
                    // PrezzoUnitario of ModelliServizio. A total computed in SQL has to read the
                    // amount out of the JSON first.
                    b.Property<Maybe<Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Quantita is optional JSON as well, so a job row may exist without a
                    // quantity.
                    b.Property<Maybe<Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The foreign key to the work sheet is a nullable shadow property. A job row
                    // can exist without a parent, and the cascade below applies only to rows where
                    // it is set.
                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    // A GIN index on the optional article code, for containment queries on its
                    // JSON.
                    NpgsqlIndexBuilderExtensions.HasMethod(b.HasIndex("CodiceArticolo"), "gin");

                    // PostgreSQL does not index referencing columns automatically. This index
                    // serves both loading a sheet's jobs and the cascade delete from
                    // SchedeDiLavoro.
                    b.HasIndex("SchedaDiLavoroId");

                    // The table name must stay Lavori, because Up and Down refer to the table by
                    // this same name.
                    b.ToTable("Lavori");

                    // The same table comment is applied to Lavori. Changing it here without
                    // changing the model produces a schema difference.
                    b.HasComment("AutomaticEagerLoading");
                });

            // LavoroAddizionale has the same columns as Lavoro except NumeroRigaErp, Eseguito and
            // FirmaEsecuzione, and its Descrizione is shorter. Up changes only Lavori, so
            // LavoriAddizionali gets neither of the new columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAddizionale", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnName("Categoria")
                        .HasColumnType("text");

                    b.Property<Maybe<string>>("CategoriaErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<CodiceEsterno>>("CodiceArticolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Additional-job descriptions are limited to 50 characters.
                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<Maybe<Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Identity>>("IdModelloLavoro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Identity>>("IdPonteAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Nullable like the one on Lavoro. Rows without a sheet are allowed, and the
                    // cascade declared near the end does not touch them.
                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    NpgsqlIndexBuilderExtensions.HasMethod(b.HasIndex("CodiceArticolo"), "gin");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("LavoriAddizionali");

                    // The same table comment as the other child tables of SchedaDiLavoro.
                    b.HasComment("AutomaticEagerLoading");
                });

            // PneumaticoInDeposito maps to PneumaticiInDeposito, one of four tyre tables linked to
            // SchedaDiLavoro. All four share Cai, Categoria, IdMarca, Misura, Modello and
            // NomeMarca and differ in their other columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInDeposito", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Cai is an optional string kept as JSON, the same in all four tyre tables.
                    b.Property<Maybe<string>>("Cai")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnName("Categoria")
                        .HasColumnType("text");

                    // IdMarca is a required uuid with no foreign key to MarchePneumatici. The
                    // brand name is stored beside it in NomeMarca, and the database does not
                    // update that copy when the brand row changes.
                    b.Property<Guid>("IdMarca")
                        .HasColumnName("IdMarca")
                        .HasColumnType("uuid");

                    // The tyre size is required and stored whole as JSON.
                    b.Property<MisuraPneumatico>("Misura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<string>>("Modello")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // NomeMarca has the same 50-character limit as MarchePneumatici.Nome, so a
                    // brand name always fits.
                    b.Property<string>("NomeMarca")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // Posizione is optional JSON here, while PneumaticoInUso and
                    // PneumaticoSmontato store it as required text.
                    b.Property<Maybe<PosizionePneumatico>>("Posizione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<Maybe<TipoCerchioPneumatico>>("TipoCerchio")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Ubicazione exists only on this tyre table.
                    b.Property<Maybe<string>>("Ubicazione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<UsuraPneumatico>>("Usura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("PneumaticiInDeposito");

                    b.HasComment("AutomaticEagerLoading");
                });

            // PneumaticoInUso maps to PneumaticiInUso. It has no Ubicazione or TipoCerchio and has
            // an optional job link.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInUso", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Maybe<string>>("Cai")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnName("Categoria")
                        .HasColumnType("text");

                    // The job link is optional and stored in jsonb, so no constraint ties it to
                    // Lavori.
                    b.Property<Maybe<Identity>>("IdLavoro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdMarca")
                        .HasColumnName("IdMarca")
                        .HasColumnType("uuid");

                    b.Property<MisuraPneumatico>("Misura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<string>>("Modello")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("NomeMarca")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // Required text with no length limit.
                    b.Property<string>("Posizione")
                        .IsRequired()
                        .HasColumnName("Posizione")
                        .HasColumnType("text");

                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<Maybe<UsuraPneumatico>>("Usura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("PneumaticiInUso");

                    b.HasComment("AutomaticEagerLoading");
                });

            // PneumaticoSmontato maps to PneumaticiSmontati. It has every column of
            // PneumaticoInUso plus a required Destinazione.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoSmontato", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Maybe<string>>("Cai")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnName("Categoria")
                        .HasColumnType("text");

                    // Destinazione is required, unbounded text.
                    b.Property<string>("Destinazione")
                        .IsRequired()
                        .HasColumnName("Destinazione")
                        .HasColumnType("text");

                    b.Property<Maybe<Identity>>("IdLavoro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdMarca")
                        .HasColumnName("IdMarca")
                        .HasColumnType("uuid");

                    b.Property<MisuraPneumatico>("Misura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<string>>("Modello")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("NomeMarca")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<string>("Posizione")
                        .IsRequired()
                        .HasColumnName("Posizione")
                        .HasColumnType("text");

                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<Maybe<UsuraPneumatico>>("Usura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("PneumaticiSmontati");

                    b.HasComment("AutomaticEagerLoading");
                });

            // PneumaticoVenduto maps to PneumaticiVenduti. It has no Posizione or Usura and adds
            // the Montato flag.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoVenduto", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Maybe<string>>("Cai")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnName("Categoria")
                        .HasColumnType("text");

                    // Unlike the other tyre tables, the job link here is a plain uuid column and
                    // cannot be empty.
                    b.Property<Guid>("IdLavoro")
                        .HasColumnName("IdLavoro")
                        .HasColumnType("uuid");

                    b.Property<Guid>("IdMarca")
                        .HasColumnName("IdMarca")
                        .HasColumnType("uuid");

                    b.Property<MisuraPneumatico>("Misura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<string>>("Modello")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Non-nullable flag on each sold tyre row.
                    b.Property<bool>("Montato")
                        .HasColumnType("boolean");

                    b.Property<string>("NomeMarca")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // The sheet link stays nullable even though IdLavoro above is required.
                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("PneumaticiVenduti");

                    b.HasComment("AutomaticEagerLoading");
                });

            // Read-only client listing backed by a database view rather than a table.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.ClienteView", b =>
                {
                    // The columns of the view are declared as if it were a table, but nothing here
                    // is created or checked in the database. A mismatch with the real view shows
                    // up only when a query runs.
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // IsRequired on view columns only informs EF Core's model. It adds no NOT
                    // NULL, because migrations do not build the view.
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
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<string>("Provincia")
                        .IsRequired()
                        .HasColumnType("text");

                    // Declared with the same three-character limit as Clienti.Tipo.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnName("Tipo")
                        .HasColumnType("character varying(3)");

                    // The key tells EF Core which column identifies a view row. In tracking
                    // queries, two view rows that shared an Id would come back as one instance.
                    b.HasKey("Id");

                    // Entities mapped with ToView are left out of migrations. The ViewClienti view
                    // is not created or altered by Up or Down, and its columns must match the
                    // properties declared here.
                    b.ToView("ViewClienti");
                });

            // LavoroView reads from ViewLavori and adds the assigned Addetto and Ponte as text
            // next to their identities.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.LavoroView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<string>("AddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnName("Categoria")
                        .HasColumnType("text");

                    b.Property<Maybe<string>>("CategoriaErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<CodiceEsterno>>("CodiceArticolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The view exposes the description with a 50-character limit.
                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<Maybe<Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Identity>>("IdPonteAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<int>>("NumeroRigaErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("PonteAssegnato")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<Maybe<Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    // LavoroView has no Eseguito or FirmaEsecuzione property, so the new columns
                    // do not appear through ViewLavori.
                    b.ToView("ViewLavori");
                });

            // ModelloControlloTemplateMasterCheckView reads from
            // ViewModelliControlloTemplateMasterCheck. Each row carries a required TemplateId next
            // to its own Id key.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.ModelloControlloTemplateMasterCheckView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnName("Codice")
                        .HasColumnType("text");

                    b.Property<Maybe<EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Identity>>("IdCentro")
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
                        .HasColumnName("Stato")
                        .HasColumnType("text");

                    b.Property<Guid>("TemplateId")
                        .HasColumnName("TemplateId")
                        .HasColumnType("uuid");

                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("text");

                    b.Property<Maybe<ModelloValoreControlloMasterCheck>>("Valore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.ToView("ViewModelliControlloTemplateMasterCheck");
                });

            // Work-sheet listing backed by ViewSchedeDiLavoro. Appointment date and time are
            // exposed as separate nullable columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.SchedaDiLavoroView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // AnalisiVeicolo has the IspezioneVeicolo type that SchedaDiLavoro stores in
                    // its IspezioneVeicolo column, under a different property name.
                    b.Property<Maybe<IspezioneVeicolo>>("AnalisiVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Appuntamento>>("Appuntamento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The appointment date is a plain nullable date column, not a Maybe in jsonb,
                    // so SQL NULL is possible here.
                    b.Property<LocalDate?>("DataAppuntamento")
                        .HasColumnType("date");

                    b.Property<Maybe<LocalDateTime>>("DataTermine")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("DenominazioneCliente")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<Guid>("IdCliente")
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid");

                    b.Property<Maybe<Identity>>("IdVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<InformazioniVeicolo>>("InformazioniVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Kilometri>>("KilometriAttuali")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The appointment time is a nullable time column without time zone.
                    b.Property<LocalTime?>("OraAppuntamento")
                        .HasColumnType("time");

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("text");

                    // Without IsRequired, Targa in this view may be NULL.
                    b.Property<string>("Targa")
                        .HasColumnType("text");

                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnName("TipoCliente")
                        .HasColumnType("character varying(3)");

                    // TipoVeicolo may also be NULL in the view.
                    b.Property<string>("TipoVeicolo")
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.ToView("ViewSchedeDiLavoro");
                });

            // Vehicle listing backed by ViewVeicoli. The holder, driver and manager names are
            // declared required text.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.VeicoloView", b =>
                {
                    // VeicoloView reads from ViewVeicoli. Its Targa and Tipo are declared
                    // required, unlike the Targa and TipoVeicolo of SchedaDiLavoroView.
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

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
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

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
                        .HasMaxLength(3)
                        .HasColumnName("TipoCliente")
                        .HasColumnType("character varying(3)");

                    b.HasKey("Id");

                    b.ToView("ViewVeicoli");
                });

            // Relationships are declared in a second Entity call for the same type. EF Core merges
            // it into the configuration above, so the properties, including the MasterCheckId
            // foreign key, already exist when the link refers to them.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    // The link is required and cascades: deleting a MasterCheck row deletes all
                    // its ControlloMasterCheck rows in the database.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                        .WithMany("Controlli")
                        .HasForeignKey("MasterCheckId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    // Deleting a work sheet deletes its jobs. Jobs with a null SchedaDiLavoroId
                    // are not affected.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("Lavori")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // LavoroAddizionale follows the same optional, cascading link as Lavoro, through the
            // LavoriAddizionali collection.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAddizionale", b =>
                {
                    // Passing null as the navigation name means the child has no property that
                    // points back to its sheet. Only the parent's collection navigates the
                    // relationship.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("LavoriAddizionali")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Each tyre table gets the same optional foreign key to SchedeDiLavoro with ON DELETE
            // CASCADE, so deleting a sheet removes its tyres from all four tables.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInDeposito", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("PneumaticiInDeposito")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInUso", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("PneumaticiInUso")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoSmontato", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("PneumaticiSmontati")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Sold tyres cascade with their sheet as well, although each row also records a
            // required IdLavoro that no constraint ties to Lavori.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoVenduto", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("PneumaticiVenduti")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // These navigation names must match the names passed to WithMany above. Otherwise the
            // relationships no longer bind to the collections on the aggregates.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
                {
                    // Controlli is the collection on MasterCheck that the required relationship
                    // from ControlloMasterCheck fills.
                    b.Navigation("Controlli");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
                {
                    // Six collections on SchedaDiLavoro, one per child table. Each name pairs with
                    // a WithMany call above.
                    b.Navigation("Lavori");

                    b.Navigation("LavoriAddizionali");

                    b.Navigation("PneumaticiInDeposito");

                    b.Navigation("PneumaticiInUso");

                    b.Navigation("PneumaticiSmontati");

                    b.Navigation("PneumaticiVenduti");
                });
        }
    }
}
