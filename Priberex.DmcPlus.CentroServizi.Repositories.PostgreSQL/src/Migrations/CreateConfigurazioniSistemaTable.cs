/*
 * Adds the ConfigurazioniSistema table to the PostgreSQL schema used by CentroServiziDbContext,
 * and records the whole entity model as it stands once that table exists. Up creates the one new
 * table with its primary key, and Down drops it again. BuildTargetModel describes every entity,
 * column type, index and cascade relationship the context maps after this step, not only the new
 * table. EF Core decides whether to run Up or Down from the migration ID in the attribute, and it
 * records each applied migration in its history table. Nearly all non-primitive domain values are
 * stored as NOT NULL jsonb, including optional Maybe values, so an empty value is written as JSON
 * rather than as SQL NULL.
 */
using System;
using Priberex.DddInfrastructure.Core;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using NodaTime;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations {
  /// <summary>
  /// The DbContext attribute ties this migration to CentroServiziDbContext, so the migration tools
  /// apply it only to that context's database. The Migration attribute gives the ID string that EF
  /// Core writes to its history table and sorts by when it works out which migrations are still
  /// pending. If the ID changed after a database had applied it, EF Core would treat the migration
  /// as pending. Running Up again would then fail, because the table already exists.
  /// </summary>
  [DbContext(typeof(CentroServiziDbContext))]
  [Migration("20201123103242_y62")]
  public class CreateConfigurazioniSistemaTable : Migration {
    /// <summary>
    /// Most columns in Up name no store type, so the Npgsql provider picks one from the CLR type.
    /// Guid becomes uuid, bool becomes boolean, string becomes text and decimal becomes numeric.
    /// ZonedDateTime becomes timestamp with time zone through the NodaTime plugin. Only the
    /// UserInfo and Maybe columns state jsonb explicitly. Every column is non-nullable and has no
    /// default, so an insert that leaves any column out is rejected by PostgreSQL.
    /// </summary>
    protected override void Up(MigrationBuilder migrationBuilder) {
      // CreationDate, CreatedBy, LastModifiedDate, LastModifiedBy, Deleted, DeletedDate, DeletedBy
      // and Version are the same columns that every Aggregates entity in the target model carries.
      // Lingua and IdTemplateMasterCheckPredefinito are the only columns specific to this table.
      // IdTemplateMasterCheckPredefinito is a bare uuid with no foreign key, so the database does
      // not check what the stored Guid points to.
      migrationBuilder.CreateTable(
        name: "ConfigurazioniSistema",
        columns: table => new {
          Id = table.Column<Guid>(nullable: false),
          Deleted = table.Column<bool>(nullable: false),
          Version = table.Column<decimal>(nullable: false),
          CreationDate = table.Column<ZonedDateTime>(nullable: false),
          CreatedBy = table.Column<UserInfo>(type: "jsonb", nullable: false),
          LastModifiedDate = table.Column<ZonedDateTime>(nullable: false),
          LastModifiedBy = table.Column<UserInfo>(type: "jsonb", nullable: false),
          DeletedDate = table.Column<Maybe<ZonedDateTime>>(type: "jsonb", nullable: false),
          DeletedBy = table.Column<Maybe<UserInfo>>(type: "jsonb", nullable: false),
          Lingua = table.Column<string>(nullable: false),
          IdTemplateMasterCheckPredefinito = table.Column<Guid>(nullable: false),
        },
        constraints: table => {
          // The PK_ConfigurazioniSistema constraint makes Id unique and non-null and gives it
          // PostgreSQL's btree index. No other index is created, so a query filtered by Lingua
          // cannot use an index.
          table.PrimaryKey("PK_ConfigurazioniSistema", x => x.Id);
        });
    }

    /// <summary>
    /// Down reverts Up by dropping the whole table. Every ConfigurazioneSistema row is discarded
    /// and nothing is copied anywhere first, so rolling back past this migration loses that data.
    /// </summary>
    protected override void Down(MigrationBuilder migrationBuilder) {
      migrationBuilder.DropTable(
        name: "ConfigurazioniSistema");
    }

    /// <summary>
    /// Describes the complete model after this migration: every aggregate and child entity the
    /// context maps, not just the table Up adds. EF Core exposes this description as the
    /// migration's TargetModel. All entities are configured first, and the two relationships are
    /// added at the end. By then, both sides of each relationship are already registered in the
    /// builder.
    /// </summary>
    protected override void BuildTargetModel(ModelBuilder modelBuilder) {
      // These annotations apply to the whole model. IdentityByDefaultColumn is the strategy Npgsql
      // would use for integer keys generated by the database, but every key in this model is a
      // Guid Id, so it produces no identity column. MaxIdentifierLength 63 matches PostgreSQL's
      // identifier limit in bytes. EF Core uses it to shorten the key and index names it builds.
      modelBuilder
        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
        .HasAnnotation("ProductVersion", "3.1.6")
        .HasAnnotation("Relational:MaxIdentifierLength", 63);

      // Addetti rows refer to a centre through IdCentro, a plain uuid with no index and no foreign
      // key. Filtering by IdCentro therefore has no index to use, and the database accepts any
      // Guid in that column.
      modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b => {
        // Each Id is a Guid stored as uuid. The explicit column name repeats the property name, so
        // the column is called Id either way.
        b.Property<Guid>("Id")
          .HasColumnType("uuid")
          .HasColumnName("Id");

        // HasMaxLength(50) together with character varying(50) makes PostgreSQL reject longer
        // values instead of cutting them. A Cognome of 51 letters fails the insert or update with
        // a value-too-long error.
        b.Property<string>("Cognome")
          .IsRequired()
          .HasColumnType("character varying(50)")
          .HasMaxLength(50);

        // UserInfo is serialized into a NOT NULL jsonb column. The user description is therefore
        // stored inline in each row, with no link to any other table.
        b.Property<UserInfo>("CreatedBy")
          .IsRequired()
          .HasColumnType("jsonb");

        // ZonedDateTime maps to timestamp with time zone. PostgreSQL stores only the instant in
        // that type, not the zone the value came with.
        b.Property<ZonedDateTime>("CreationDate")
          .HasColumnType("timestamp with time zone");

        // Deleted is a plain boolean kept beside DeletedDate and DeletedBy, so a SQL filter can
        // test it directly. The jsonb Maybe columns would need JSON operators to tell whether they
        // are empty.
        b.Property<bool>("Deleted")
          .HasColumnType("boolean");

        // DeletedBy and DeletedDate are Maybe values in NOT NULL jsonb columns. An absent value is
        // still written as a JSON document, so an IS NULL test in SQL never matches these columns.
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

        // Ruolo and Stato hold at most one character each, so the values written to them must be
        // one-character codes. A two-character value is rejected by PostgreSQL.
        b.Property<string>("Ruolo")
          .IsRequired()
          .HasColumnType("character varying(1)")
          .HasColumnName("Ruolo")
          .HasMaxLength(1);

        b.Property<string>("Stato")
          .IsRequired()
          .HasColumnType("character varying(1)")
          .HasColumnName("Stato")
          .HasMaxLength(1);

        // Version is a concurrency token. EF Core adds the originally read Version to the WHERE
        // clause of each UPDATE and DELETE for the row. If the stored value no longer matches, no
        // row is affected and SaveChanges throws DbUpdateConcurrencyException. numeric(20,0) holds
        // whole numbers of up to 20 digits, such as 18446744073709551615, with no fractional part.
        b.Property<decimal>("Version")
          .IsConcurrencyToken()
          .HasColumnType("numeric(20,0)");

        b.HasKey("Id");

        b.ToTable("Addetti");
      });

      // Centri stores its Recapito value object as one required jsonb document. It has btree
      // indexes on CodiceCentro and IdProprieta. Neither index is unique, so the database allows
      // two centres with the same CodiceCentro.
      modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b => {
        b.Property<Guid>("Id")
          .HasColumnType("uuid")
          .HasColumnName("Id");

        // CodiceCentro is text with no length limit, unlike the varchar(50) Nome columns
        // elsewhere, so PostgreSQL enforces no maximum length on it.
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

        b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Recapito>("Recapito")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<decimal>("Version")
          .IsConcurrencyToken()
          .HasColumnType("numeric(20,0)");

        b.HasKey("Id");

        b.HasIndex("CodiceCentro");

        b.HasIndex("IdProprieta");

        b.ToTable("Centri");
      });

      // A Cliente keeps both AnagraficaB2B and AnagraficaB2C as optional jsonb values next to a
      // three-character Tipo. Nothing in the schema links which of the two is filled to the value
      // of Tipo.
      modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b => {
        b.Property<Guid>("Id")
          .HasColumnType("uuid")
          .HasColumnName("Id");

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.InformativaPrivacy>>("AccettazionePrivacy")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaClienteB2B>>("AnagraficaB2B")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaClienteB2C>>("AnagraficaB2C")
          .IsRequired()
          .HasColumnType("jsonb");

        // CodiceCrm and CodiceErp hold optional CodiceEsterno values as jsonb. The separate
        // CrmVersion and ErpVersion columns are Maybe strings, also stored as jsonb.
        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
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

        b.Property<Maybe<string>>("ErpVersion")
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

        b.Property<string>("Tipo")
          .IsRequired()
          .HasColumnType("character varying(3)")
          .HasColumnName("Tipo")
          .HasMaxLength(3);

        b.Property<decimal>("Version")
          .IsConcurrencyToken()
          .HasColumnType("numeric(20,0)");

        b.HasKey("Id");

        // The GIN index method indexes the keys and values inside each jsonb document. PostgreSQL
        // can then answer containment queries written with the @> operator from the index. A
        // default btree index on jsonb would only help comparisons of the whole value.
        b.HasIndex("CodiceCrm")
          .HasAnnotation("Npgsql:IndexMethod", "gin");

        b.HasIndex("CodiceErp")
          .HasAnnotation("Npgsql:IndexMethod", "gin");

        b.HasIndex("IdProprieta");

        b.ToTable("Clienti");
      });

      // NumeroGiorniFuturi and NumeroGiorniPassati are 32-bit integer columns with no check
      // constraint, so the database accepts negative numbers. IdCentro is a plain uuid with
      // neither an index nor a foreign key.
      modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneCentro", b => {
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

      // This entry is the model-side description of the table that Up creates. Lingua is unbounded
      // text, and Id is the only indexed column.
      modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneSistema", b => {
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

        b.Property<Guid>("IdTemplateMasterCheckPredefinito")
          .HasColumnType("uuid")
          .HasColumnName("IdTemplateMasterCheckPredefinito");

        b.Property<UserInfo>("LastModifiedBy")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<ZonedDateTime>("LastModifiedDate")
          .HasColumnType("timestamp with time zone");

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

      // MarchePneumatici holds only the shared audit and Version columns plus a Nome of at most 50
      // characters. Nome has no unique index, so the database does not block duplicate names.
      modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MarcaPneumatico", b => {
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

      // A MasterCheck row stores ControlloFreni, ControlloLampade and ControlloPneumatici as
      // required jsonb documents. IdSchedaDiLavoro is a plain uuid with no index or foreign key.
      // The row's ControlliMasterCheck entries live in a separate table, linked back through
      // MasterCheckId by the relationship configured at the end of this method.
      modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b => {
        b.Property<Guid>("Id")
          .HasColumnType("uuid")
          .HasColumnName("Id");

        b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ControlloFreni>("ControlloFreni")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ControlloLampade>("ControlloLampade")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ControlloPneumatici>("ControlloPneumatici")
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

      // Here IdCentro is a Maybe<Identity> stored in jsonb, unlike the uuid IdCentro of Addetti or
      // Ponti, so a row may have no centre value at all. Because the column is never NULL, such
      // rows can only be told apart by looking inside the JSON.
      modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b => {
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

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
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

        b.Property<string>("Stato")
          .IsRequired()
          .HasColumnType("text")
          .HasColumnName("Stato");

        // Testo allows up to 250 characters. A 251-character text is rejected by PostgreSQL rather
        // than shortened.
        b.Property<string>("Testo")
          .IsRequired()
          .HasColumnType("character varying(250)")
          .HasMaxLength(250);

        b.Property<string>("Tipo")
          .IsRequired()
          .HasColumnType("text")
          .HasColumnName("Tipo");

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloValoreControlloMasterCheck>>("Valore")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<decimal>("Version")
          .IsConcurrencyToken()
          .HasColumnType("numeric(20,0)");

        b.HasKey("Id");

        b.ToTable("ModelliControlloMasterCheck");
      });

      // ModelloServizio shares the Maybe<Identity> IdCentro pattern. Nome is limited to 50
      // characters and Descrizione to 250.
      modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloServizio", b => {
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

        // PrezzoUnitario is numeric with no precision or scale, so PostgreSQL keeps the decimal
        // exactly as given. For example, 12.345 stays 12.345 and is not rounded to two places.
        b.Property<decimal>("PrezzoUnitario")
          .HasColumnType("numeric")
          .HasColumnName("PrezzoUnitario");

        b.Property<decimal>("Version")
          .IsConcurrencyToken()
          .HasColumnType("numeric(20,0)");

        b.HasKey("Id");

        b.ToTable("ModelliServizio");
      });

      // Servizi is a whole IReadOnlyCollection of Identity values serialized into one jsonb
      // column. The entries are not rows of their own and have no foreign key, so deleting any
      // other row leaves this collection unchanged.
      modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.PacchettoServizi", b => {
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

        b.Property<System.Collections.Generic.IReadOnlyCollection<Identity>>("Servizi")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<decimal>("Version")
          .IsConcurrencyToken()
          .HasColumnType("numeric(20,0)");

        b.HasKey("Id");

        b.ToTable("PacchettiServizi");
      });

      // Ponti rows carry a Nome of at most 50 characters, a one-character Stato and a plain uuid
      // IdCentro. The key is the only index.
      modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Ponte", b => {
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
          .HasColumnName("Stato")
          .HasMaxLength(1);

        b.Property<decimal>("Version")
          .IsConcurrencyToken()
          .HasColumnType("numeric(20,0)");

        b.HasKey("Id");

        b.ToTable("Ponti");
      });

      // Proprieta stores CodiceProprieta, PartitaIva and RagioneSociale as unbounded text with no
      // index. The database therefore gives these columns no uniqueness and no index-backed
      // lookup.
      modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta", b => {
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

      // SchedeDiLavoro is the widest table, and most of its optional parts are Maybe jsonb
      // columns. IdCentro and IdCliente are plain uuid columns with btree indexes, so filtering by
      // either can use an index. IdVeicolo and IdTemplateMasterCheck are jsonb and are not
      // indexed.
      modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b => {
        b.Property<Guid>("Id")
          .HasColumnType("uuid")
          .HasColumnName("Id");

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.IspezioneVeicolo>>("AnalisiVeicolo")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Appuntamento>>("Appuntamento")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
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

        // DataTermine is a Maybe<LocalDateTime>, a date and time with no zone or offset, kept in
        // jsonb. Unlike the ZonedDateTime audit columns it is not a timestamp column, so
        // PostgreSQL date functions do not apply to it directly.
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

        b.Property<Guid>("IdCentro")
          .HasColumnType("uuid")
          .HasColumnName("IdCentro");

        b.Property<Guid>("IdCliente")
          .HasColumnType("uuid")
          .HasColumnName("IdCliente");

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

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("NoteCliente")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("NoteInterne")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<string>("Stato")
          .IsRequired()
          .HasColumnType("text")
          .HasColumnName("Stato");

        // TipoCliente allows three characters, the same width as Cliente's Tipo and Veicolo's
        // TipoCliente, so a value copied between these columns fits. Stato in this table is
        // unbounded text.
        b.Property<string>("TipoCliente")
          .IsRequired()
          .HasColumnType("character varying(3)")
          .HasColumnName("TipoCliente")
          .HasMaxLength(3);

        b.Property<decimal>("Version")
          .IsConcurrencyToken()
          .HasColumnType("numeric(20,0)");

        b.HasKey("Id");

        b.HasIndex("CodiceCrm")
          .HasAnnotation("Npgsql:IndexMethod", "gin");

        b.HasIndex("CodiceErp")
          .HasAnnotation("Npgsql:IndexMethod", "gin");

        b.HasIndex("IdCentro");

        b.HasIndex("IdCliente");

        b.ToTable("SchedeDiLavoro");
      });

      // Controlli is a collection of ModelloControlloTemplateMasterCheck value objects stored as
      // one jsonb document. When EF Core saves a change to one entry, it writes the whole column
      // value.
      modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b => {
        b.Property<Guid>("Id")
          .HasColumnType("uuid")
          .HasColumnName("Id");

        b.Property<string>("Codice")
          .IsRequired()
          .HasColumnType("text")
          .HasColumnName("Codice");

        b.Property<System.Collections.Generic.IReadOnlyCollection<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloControlloTemplateMasterCheck>>("Controlli")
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
          .HasColumnType("text")
          .HasColumnName("Stato");

        b.Property<decimal>("Version")
          .IsConcurrencyToken()
          .HasColumnType("numeric(20,0)");

        b.HasKey("Id");

        b.ToTable("TemplateMasterCheck");
      });

      // Modelli is likewise a single jsonb collection. Unlike in TemplateMasterCheck, IdCentro
      // here is a required uuid, so every row carries exactly one centre Guid.
      modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateModelliServizi", b => {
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

        b.Property<System.Collections.Generic.IReadOnlyCollection<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloServizioTemplateModelliServizi>>("Modelli")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<decimal>("Version")
          .IsConcurrencyToken()
          .HasColumnType("numeric(20,0)");

        b.HasKey("Id");

        b.ToTable("TemplateModelliServizi");
      });

      // UtentiApi has the only unique index in this model apart from the primary keys, on
      // Username. Inserting a second row with the same Username fails even when the first row has
      // Deleted set, because the index has no filter. Email has no index, so the database allows
      // duplicate emails.
      modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.UtenteApi", b => {
        b.Property<Guid>("Id")
          .HasColumnType("uuid")
          .HasColumnName("Id");

        b.Property<bool>("Abilitato")
          .HasColumnType("boolean");

        b.Property<UserInfo>("CreatedBy")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<ZonedDateTime>("CreationDate")
          .HasColumnType("timestamp with time zone");

        b.Property<string>("Culture")
          .IsRequired()
          .HasColumnType("text")
          .HasColumnName("Culture");

        b.Property<bool>("Deleted")
          .HasColumnType("boolean");

        b.Property<Maybe<UserInfo>>("DeletedBy")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<Maybe<ZonedDateTime>>("DeletedDate")
          .IsRequired()
          .HasColumnType("jsonb");

        // Denominazione allows up to 128 characters, and longer values are rejected by PostgreSQL.
        b.Property<string>("Denominazione")
          .IsRequired()
          .HasColumnType("character varying(128)")
          .HasMaxLength(128);

        b.Property<string>("Email")
          .IsRequired()
          .HasColumnType("text")
          .HasColumnName("Email");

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
          .HasColumnType("text")
          .HasColumnName("Password");

        // ResetPasswordToken and UltimoAccesso are Maybe values in NOT NULL jsonb columns. An
        // unset token or an unset last access is still stored as a JSON value.
        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ResetPasswordToken>>("ResetPasswordToken")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<Maybe<LocalDateTime>>("UltimoAccesso")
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

        b.HasIndex("Username")
          .IsUnique();

        b.ToTable("UtentiApi");
      });

      // Veicoli indexes IdCliente, IdProprieta and Targa with btree, and the external codes with
      // GIN. The Targa index is not unique, so the same Targa may appear on several rows.
      modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b => {
        b.Property<Guid>("Id")
          .HasColumnType("uuid")
          .HasColumnName("Id");

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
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

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaPersona>>("Driver")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<Maybe<string>>("ErpVersion")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaGestore>>("Gestore")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<Guid>("IdCliente")
          .HasColumnType("uuid")
          .HasColumnName("IdCliente");

        b.Property<Guid>("IdProprieta")
          .HasColumnType("uuid")
          .HasColumnName("IdProprieta");

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.InformazioniVeicolo>>("Informazioni")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<UserInfo>("LastModifiedBy")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<ZonedDateTime>("LastModifiedDate")
          .HasColumnType("timestamp with time zone");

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
          .HasColumnType("character varying(3)")
          .HasColumnName("TipoCliente")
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

        b.HasIndex("Targa");

        b.ToTable("Veicoli");
      });

      // ControlloMasterCheck is a child entity with no audit or Version columns. Its MasterCheckId
      // is an indexed uuid that the relationship at the end of this method turns into a foreign
      // key. Ordine is a plain integer with no uniqueness, so two entries of the same MasterCheck
      // may share an Ordine.
      modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b => {
        b.Property<Guid>("Id")
          .HasColumnType("uuid")
          .HasColumnName("Id");

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoControlloMasterCheck>>("Esito")
          .IsRequired()
          .HasColumnType("jsonb");

        // MasterCheckId has no HasColumnName, so the column takes the property name. The index
        // declared below serves lookups of all entries belonging to one MasterCheck.
        b.Property<Guid>("MasterCheckId")
          .HasColumnType("uuid");

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("ModelloEsitoNegativo")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloValoreControlloMasterCheck>>("ModelloValore")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<bool>("MostraNonVerificabile")
          .HasColumnType("boolean");

        b.Property<bool>("MostraPulsantiSiNo")
          .HasColumnType("boolean");

        b.Property<bool>("Obbligatorio")
          .HasColumnType("boolean");

        b.Property<int>("Ordine")
          .HasColumnType("integer");

        b.Property<string>("Testo")
          .IsRequired()
          .HasColumnType("character varying(250)")
          .HasMaxLength(250);

        // In this table Tipo is limited to two characters, while Tipo in
        // ModelliControlloMasterCheck is unbounded text.
        b.Property<string>("Tipo")
          .IsRequired()
          .HasColumnType("character varying(2)")
          .HasColumnName("Tipo")
          .HasMaxLength(2);

        b.HasKey("Id");

        b.HasIndex("MasterCheckId");

        b.ToTable("ControlliMasterCheck");

        // HasComment stores AutomaticEagerLoading as the PostgreSQL comment on the
        // ControlliMasterCheck table. The comment is part of the model, so changing or removing it
        // counts as a schema difference.
        b.HasComment("AutomaticEagerLoading");
      });

      // Lavoro rows belong to a SchedaDiLavoro through SchedaDiLavoroId and, like
      // ControlloMasterCheck, have no audit or Version columns. PrezzoUnitario and Quantita are
      // optional value objects in jsonb here, unlike the plain numeric PrezzoUnitario of
      // ModelliServizio.
      modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b => {
        b.Property<Guid>("Id")
          .HasColumnType("uuid")
          .HasColumnName("Id");

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceEsterno")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("Commento")
          .IsRequired()
          .HasColumnType("jsonb");

        // IdAddettoAssegnato and IdModelloServizio are optional Identity values in jsonb, so no
        // foreign key checks what they point to.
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

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
          .IsRequired()
          .HasColumnType("jsonb");

        b.Property<Guid>("SchedaDiLavoroId")
          .HasColumnType("uuid");

        b.Property<string>("Tipo")
          .IsRequired()
          .HasColumnType("text")
          .HasColumnName("Tipo");

        b.HasKey("Id");

        b.HasIndex("CodiceEsterno")
          .HasAnnotation("Npgsql:IndexMethod", "gin");

        b.HasIndex("SchedaDiLavoroId");

        b.ToTable("Lavori");
      });

      // This second Entity call adds to the ControlloMasterCheck entity configured above; it does
      // not define a new one. The relationship is required with cascade delete. Deleting a
      // MasterCheck row also deletes its ControlliMasterCheck rows, and a ControlloMasterCheck
      // cannot be saved unless MasterCheckId matches an existing MasterCheck. The null argument
      // means the child has no navigation back to its parent, while MasterCheck reaches its
      // children through Controlli. Setting Deleted on a MasterCheck triggers none of this; only
      // removing the row does.
      modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b => {
        b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
          .WithMany("Controlli")
          .HasForeignKey("MasterCheckId")
          .OnDelete(DeleteBehavior.Cascade)
          .IsRequired();
      });

      // Lavoro follows the same pattern. Each Lavoro must reference an existing SchedaDiLavoro
      // through SchedaDiLavoroId, and deleting that SchedaDiLavoro row also deletes its Lavori.
      // The parent reaches these rows through its Lavori navigation.
      modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b => {
        b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
          .WithMany("Lavori")
          .HasForeignKey("SchedaDiLavoroId")
          .OnDelete(DeleteBehavior.Cascade)
          .IsRequired();
      });
    }
  }
}
