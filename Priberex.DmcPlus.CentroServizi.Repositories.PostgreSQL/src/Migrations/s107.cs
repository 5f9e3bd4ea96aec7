/*
 * Adds three NOT NULL columns to the ProblemiRilevati table and describes the full EF Core model
 * as it stands once that change is in place. Up adds CodiceControllo as text and Posizione and
 * TipoPneumatico as jsonb, each with a default so that rows already in the table meet the NOT NULL
 * rule. Down drops the same three columns. BuildTargetModel lists every entity, column type,
 * index, view mapping and relationship of CentroServiziDbContext, and its ProblemaRilevato block
 * holds the same three columns that Up adds. EF Core applies migrations in order of their
 * migration id, so Up runs after every migration with an earlier id, and Down runs only when
 * rolling back past this one.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using NodaTime;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations;

/// <summary>
/// Binds the migration to CentroServiziDbContext, so the migration tools pick it up only for that
/// context. The Migration attribute gives the id that EF Core writes to its history table once Up
/// succeeds and removes again when Down runs.
/// </summary>
[DbContext(typeof(CentroServiziDbContext))]
[Migration("20210215165526_s107")]
public class s107 : Migration
{
    /// <summary>
    /// Each AddColumn becomes an ALTER TABLE ADD COLUMN on ProblemiRilevati. PostgreSQL refuses to
    /// add a NOT NULL column without a default to a table that already has rows. For that reason
    /// every call supplies a default, and dropping one would make the migration fail on any
    /// database with data in that table.
    /// </summary>
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // defaultValue becomes a literal DEFAULT clause on the column. It fills every existing row
        // and is also used by any later INSERT that leaves the column out.
        migrationBuilder.AddColumn<string>(
            name: "CodiceControllo",
            table: "ProblemiRilevati",
            type: "text",
            nullable: false,
            defaultValue: "");

        // defaultValueSql is passed through as SQL text, so PostgreSQL runs jsonb_build_object()
        // and fills existing rows with an empty JSON object {}. Reading those rows back therefore
        // depends on the mapping for Maybe<PosizioneProblema> accepting an empty object. The
        // explicit jsonb type, not the CLR type, fixes the column type.
        migrationBuilder.AddColumn<Maybe<PosizioneProblema>>(
            name: "Posizione",
            table: "ProblemiRilevati",
            type: "jsonb",
            nullable: false,
            defaultValueSql: "jsonb_build_object()");

        // Uses the same default as Posizione. The order of the three AddColumn calls only decides
        // where the columns sit at the end of the table, because PostgreSQL appends each new
        // column after the existing ones.
        migrationBuilder.AddColumn<Maybe<TipologiaPneumatico>>(
            name: "TipoPneumatico",
            table: "ProblemiRilevati",
            type: "jsonb",
            nullable: false,
            defaultValueSql: "jsonb_build_object()");
    }

    /// <summary>
    /// Reverses Up by dropping the three columns. Whatever values they hold are lost, and running
    /// Up again only restores the defaults. The three drops do not depend on each other, so their
    /// order does not affect the result.
    /// </summary>
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropColumn(
            name: "CodiceControllo",
            table: "ProblemiRilevati");

        // Dropping a column also drops any index or constraint built on it. The target model
        // declares none on these three columns; the only index on ProblemiRilevati is the one on
        // SchedaDiLavoroId.
        migrationBuilder.DropColumn(
            name: "Posizione",
            table: "ProblemiRilevati");

        migrationBuilder.DropColumn(
            name: "TipoPneumatico",
            table: "ProblemiRilevati");
    }

    /// <summary>
    /// Describes the whole model as it is after Up has run, and EF Core reads it through the
    /// migration's TargetModel property without running any SQL. Editing it changes nothing in the
    /// database; it only changes what EF Core believes the schema to be at this point in the
    /// migration chain.
    /// </summary>
    protected override void BuildTargetModel(ModelBuilder modelBuilder)
    {
#pragma warning disable 612, 618
        modelBuilder
            .UseIdentityByDefaultColumns()
            .HasAnnotation("Relational:MaxIdentifierLength", 63)
            .HasAnnotation("ProductVersion", "5.0.0");

        // Each Entity block names its type by a full-name string, so this model does not need the
        // entity classes as they exist in code. Within a block, properties are listed by name in
        // alphabetical order after Id, and the block ends with the key and the table mapping.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
        {
            // Id is a uuid whose column name is set explicitly to the property name. No value
            // generation is declared for it, so the Guid the entity carries is written as it is on
            // insert. HasKey below makes it the primary key.
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            // varchar(50) together with HasMaxLength(50): PostgreSQL rejects a 51-character value
            // with an error, and EF Core does not truncate it first.
            b.Property<string>("Cognome")
                .IsRequired()
                .HasColumnType("character varying(50)")
                .HasMaxLength(50);

            // UserInfo is stored as a single jsonb document. IsRequired makes the column NOT NULL,
            // so a row cannot be saved without a creator, but the database does not check the
            // fields inside the document.
            b.Property<UserInfo>("CreatedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            // ZonedDateTime maps to timestamp with time zone, which PostgreSQL stores as an
            // instant in UTC. Only the instant survives a round trip through this column; the
            // original zone does not.
            b.Property<ZonedDateTime>("CreationDate")
                .HasColumnType("timestamp with time zone");

            // The CLR type is a non-nullable bool, so the boolean column is NOT NULL even without
            // IsRequired.
            b.Property<bool>("Deleted")
                .HasColumnType("boolean");

            // The Maybe wrapper is still marked IsRequired, so the column is NOT NULL and an
            // absent value has to be written as some JSON document instead of SQL NULL. The same
            // holds for every IsRequired Maybe column in this model.
            b.Property<Maybe<UserInfo>>("DeletedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            // Unlike CreationDate, this timestamp lives inside jsonb, so SQL compares it by JSON
            // rules, not as a timestamp. Ordering or range filters on it do not behave like those
            // on the timestamptz columns.
            b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                .IsRequired()
                .HasColumnType("jsonb");

            // A plain uuid with no foreign key in this model. The database does not check that a
            // Centri row with this Id exists, and deleting that row leaves this value unchanged.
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

            // varchar(1) allows at most one character, so a two-character code fails on save. As
            // with several columns here, the column name is set explicitly to the property name.
            b.Property<string>("Ruolo")
                .IsRequired()
                .HasColumnType("character varying(1)")
                .HasMaxLength(1)
                .HasColumnName("Ruolo");

            // Stato follows the same one-character rule as Ruolo.
            b.Property<string>("Stato")
                .IsRequired()
                .HasColumnType("character varying(1)")
                .HasMaxLength(1)
                .HasColumnName("Stato");

            // Concurrency token: EF Core puts the value it originally read into the WHERE clause
            // of each UPDATE and DELETE on the row. If no row matches, it throws
            // DbUpdateConcurrencyException instead of overwriting another writer's change.
            // numeric(20,0) holds whole numbers of up to 20 digits, which covers
            // 18446744073709551615, the largest unsigned 64-bit value.
            b.Property<decimal>("Version")
                .IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            // The primary key brings a unique index that PostgreSQL uses for lookups by Id, so no
            // separate HasIndex is needed for Id.
            b.HasKey("Id");

            // EF Core quotes identifiers for PostgreSQL, so table and column names keep their
            // exact case and must be quoted the same way in hand-written SQL.
            b.ToTable("Addetti");
        });

        // Carries the same audit columns and Version token as Addetto. Beyond those, CodiceCentro
        // and IdProprieta get plain B-tree indexes further down, while Email, NomeErp, Recapito
        // and Telefono are stored as jsonb.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            // text has no length limit. The index on this column declared below is not unique, so
            // two Centri rows may share a code.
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

            // Email here is Maybe<Email> in jsonb and has no index in this model, so a search by
            // it scans the table.
            b.Property<Maybe<Email>>("Email")
                .IsRequired()
                .HasColumnType("jsonb");

            // A uuid with no foreign key. The index on it speeds up listing the Centri of one
            // Proprieta, but nothing checks that the Proprieta exists.
            b.Property<Guid>("IdProprieta")
                .HasColumnType("uuid")
                .HasColumnName("IdProprieta");

            b.Property<UserInfo>("LastModifiedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<ZonedDateTime>("LastModifiedDate")
                .HasColumnType("timestamp with time zone");

            // A Maybe<string> kept in jsonb rather than as nullable text. The string sits inside a
            // JSON document, so a plain text comparison in SQL first has to extract it.
            b.Property<Maybe<string>>("NomeErp")
                .IsRequired()
                .HasColumnType("jsonb");

            // Recapito is required and not wrapped in Maybe. As a single jsonb document, a change
            // to any one of its fields rewrites the whole value.
            b.Property<Recapito>("Recapito")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<string>>("Telefono")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<decimal>("Version")
                .IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            b.HasKey("Id");

            // A default B-tree index, which serves equality and ordered lookups on the code.
            // HasIndex without IsUnique allows duplicates.
            b.HasIndex("CodiceCentro");

            b.HasIndex("IdProprieta");

            b.ToTable("Centri");
        });

        // AnagraficaB2B and AnagraficaB2C are separate optional jsonb documents beside a Tipo code
        // of at most three characters. No constraint here links which of them is present to Tipo,
        // so the database accepts any combination.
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

            // CodiceCrm and CodiceErp are jsonb documents, and each gets a GIN index below, so
            // that queries on what the JSON contains can use an index.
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

            // CrmVersion and ErpVersion are ordinary Maybe<string> jsonb columns, separate from
            // Version. Version is the only column in this table that EF Core checks for
            // concurrency.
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

            b.Property<Guid>("IdCentro")
                .HasColumnType("uuid")
                .HasColumnName("IdCentro");

            b.Property<Guid>("IdProprieta")
                .HasColumnType("uuid")
                .HasColumnName("IdProprieta");

            // A required jsonb document without a Maybe wrapper, so every Clienti row has to carry
            // one.
            b.Property<InformativaPrivacy>("InformativaPrivacy")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<UserInfo>("LastModifiedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<ZonedDateTime>("LastModifiedDate")
                .HasColumnType("timestamp with time zone");

            // varchar(3), the same width used for TipoCliente in SchedeDiLavoro, Veicoli and
            // several views. PostgreSQL rejects any longer code.
            b.Property<string>("Tipo")
                .IsRequired()
                .HasColumnType("character varying(3)")
                .HasMaxLength(3)
                .HasColumnName("Tipo");

            b.Property<decimal>("Version")
                .IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            b.HasKey("Id");

            // HasMethod("gin") builds the index with PostgreSQL's GIN access method, which indexes
            // the keys and values inside each jsonb document. It serves the containment operator
            // @> and the key-existence operators, which a B-tree on jsonb cannot, but it gives no
            // ordering.
            b.HasIndex("CodiceCrm")
                .HasMethod("gin");

            b.HasIndex("CodiceErp")
                .HasMethod("gin");

            b.HasIndex("IdProprieta");

            b.ToTable("Clienti");
        });

        // Holds two integer day counts per IdCentro. IdCentro has no index and no unique
        // constraint, so the database allows several rows for one Centro, and a lookup by it scans
        // the table.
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

            // int maps to PostgreSQL integer, a signed 32-bit column. With no check constraint
            // declared, negative values are accepted.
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

        // Holds IdTemplateMasterCheckPredefinito as a plain uuid and Lingua as text. Nothing in
        // the schema limits this table to a single row.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneSistema", b =>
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

            // Refers to a TemplateMasterCheck Id by value only. With no foreign key, deleting that
            // template leaves this value unchanged.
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

        // Ordine is a plain integer column with no unique index, so two MarchePneumatici rows may
        // hold the same value.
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

            b.Property<string>("Nome")
                .IsRequired()
                .HasColumnType("character varying(50)")
                .HasMaxLength(50);

            b.Property<int>("Ordine")
                .HasColumnType("integer");

            b.Property<decimal>("Version")
                .IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            b.HasKey("Id");

            b.ToTable("MarchePneumatici");
        });

        // MasterCheck is the principal of ControlloMasterCheck. The relationship configured near
        // the end gives it a Controlli collection whose rows live in ControlliMasterCheck and are
        // deleted together with it. ControlloFreni, ControlloLampade and ControlloPneumatici are
        // required jsonb documents on the MasterCheck row itself.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            // ChilometriValidati, Validato and ValidatoConErrori are independent NOT NULL
            // booleans, and the schema accepts all eight of their combinations.
            b.Property<bool>("ChilometriValidati")
                .HasColumnType("boolean");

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

            // A uuid reference by value with neither a foreign key nor an index. Finding the
            // MasterCheck of a SchedaDiLavoro scans this table, and nothing stops two rows from
            // naming the same one.
            b.Property<Guid>("IdSchedaDiLavoro")
                .HasColumnType("uuid")
                .HasColumnName("IdSchedaDiLavoro");

            b.Property<UserInfo>("LastModifiedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<ZonedDateTime>("LastModifiedDate")
                .HasColumnType("timestamp with time zone");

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

        // IdCentro here is a Maybe<Identity> in jsonb, unlike the plain uuid IdCentro of Addetto
        // or Ponte. A row can therefore exist without a Centro, and SQL filters on the centre must
        // look inside the JSON. ModelloServizio, PacchettoServizi, TemplateMasterCheck and
        // UtenteApi use the same form.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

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

            // An optional jsonb column. The same type appears again as ModelloEsitoNegativo on
            // ControlloMasterCheck and as EsitoNegativo in
            // ModelloControlloTemplateMasterCheckView.
            b.Property<Maybe<EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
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

            // MostraNonVerificabile, MostraPulsantiSiNo and NonModificabile are NOT NULL booleans
            // with no default declared. EF Core therefore always sends the CLR value, which is
            // false when the property is never set.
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

            // Stato here is unbounded text, whereas Addetto and Ponte keep theirs in varchar(1).
            b.Property<string>("Stato")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Stato");

            // varchar(250); ControlloMasterCheck and the template check view use the same width
            // for Testo.
            b.Property<string>("Testo")
                .IsRequired()
                .HasColumnType("character varying(250)")
                .HasMaxLength(250);

            b.Property<string>("Tipo")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Tipo");

            b.Property<Maybe<ModelloValoreControlloMasterCheck>>("Valore")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<decimal>("Version")
                .IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            b.HasKey("Id");

            b.ToTable("ModelliControlloMasterCheck");
        });

        // PrezzoUnitario is Maybe<Importo> in jsonb, not a numeric column. Sums or comparisons on
        // price in SQL need JSON extraction and a cast first.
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

            b.Property<Maybe<Importo>>("PrezzoUnitario")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<decimal>("Version")
                .IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            b.HasKey("Id");

            b.ToTable("ModelliServizio");
        });

        // Servizi is an ImmutableList<Identity> held in a single jsonb column. Adding or removing
        // one entry rewrites the whole value, and no foreign key checks the ids in the list.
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

            b.Property<ImmutableList<Identity>>("Servizi")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<decimal>("Version")
                .IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            b.HasKey("Id");

            b.ToTable("PacchettiServizi");
        });

        // Has the shape of Addetto without Cognome and Ruolo. IdCentro is a plain uuid with no
        // index, Nome is limited to 50 characters and Stato to one.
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

        // CodiceProprieta, PartitaIva and RagioneSociale are required text columns with no index.
        // Lookups by any of them scan the table, and duplicate values are accepted.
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

        // Principal of eight child collections wired near the end: Lavori, LavoriAddizionali,
        // LavoriAggiuntiDalTecnico, the four Pneumatici collections and ProblemiRilevati. Each
        // child table holds a nullable SchedaDiLavoroId. The row itself keeps most optional values
        // as Maybe in jsonb, while IdCentro, IdCliente and IdTemplateMasterCheck are plain uuids.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            b.Property<Maybe<Appuntamento>>("Appuntamento")
                .IsRequired()
                .HasColumnType("jsonb");

            // CambioStagionale with CambioStagionaleGestito, and Vendita with VenditaGestita, are
            // separate NOT NULL booleans. No constraint links a flag to its Gestito partner, so
            // all four combinations of each pair can be stored.
            b.Property<bool>("CambioStagionale")
                .HasColumnType("boolean");

            b.Property<bool>("CambioStagionaleGestito")
                .HasColumnType("boolean");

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

            // A Maybe<YearMonth> in jsonb holds only a year and a month, with no day. It is not a
            // date column, so SQL date arithmetic does not apply to it.
            b.Property<Maybe<YearMonth>>("DataProssimaRevisione")
                .IsRequired()
                .HasColumnType("jsonb");

            // Stored here as Maybe<LocalDateTime> in jsonb, while SchedaDiLavoroView exposes
            // DataTermine as a nullable timestamp column. The SQL of that view decides how one
            // becomes the other.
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

            // IdCliente is indexed below, as is IdCentro, but it is not a foreign key, so deleting
            // a Clienti row leaves its SchedeDiLavoro in place.
            b.Property<Guid>("IdCliente")
                .HasColumnType("uuid")
                .HasColumnName("IdCliente");

            b.Property<Guid>("IdTemplateMasterCheck")
                .HasColumnType("uuid")
                .HasColumnName("IdTemplateMasterCheck");

            // Optional, unlike IdCliente: a SchedaDiLavoro may be saved without a Veicolo. As a
            // jsonb value it has no index.
            b.Property<Maybe<Identity>>("IdVeicolo")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<bool>("InformativaPrivacyComunicata")
                .HasColumnType("boolean");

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

            b.Property<bool>("LavoriEPneumaticiInSolaLettura")
                .HasColumnType("boolean");

            b.Property<Maybe<Note>>("NoteCliente")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<Note>>("NoteInterne")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<bool>("OrigineErp")
                .HasColumnType("boolean");

            b.Property<string>("Stato")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Stato");

            b.Property<string>("TipoCliente")
                .IsRequired()
                .HasColumnType("character varying(3)")
                .HasMaxLength(3)
                .HasColumnName("TipoCliente");

            b.Property<Maybe<TipoVeicolo>>("TipoVeicolo")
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

            // The same GIN pair on CodiceCrm and CodiceErp used by Clienti and Veicoli. The B-tree
            // indexes on IdCentro and IdCliente below serve listings by centre or by client.
            b.HasIndex("CodiceCrm")
                .HasMethod("gin");

            b.HasIndex("CodiceErp")
                .HasMethod("gin");

            b.HasIndex("IdCentro");

            b.HasIndex("IdCliente");

            b.ToTable("SchedeDiLavoro");
        });

        // Controlli is an ImmutableList of ModelloControlloTemplateMasterCheck held in one jsonb
        // column, not a child table. Unlike MasterCheck's Controlli, its items have no rows, no
        // keys and no cascade of their own.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            b.Property<string>("Codice")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Codice");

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

        // Modelli is likewise a jsonb list. IdCentro here is a plain uuid, unlike the
        // Maybe<Identity> IdCentro of TemplateMasterCheck.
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

            b.Property<ImmutableList<ModelloServizioTemplateModelliServizi>>("Modelli")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<decimal>("Version")
                .IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            b.HasKey("Id");

            b.ToTable("TemplateModelliServizi");
        });

        // Holds the only unique index in the model, on Username. Inserting a row, or updating one,
        // to a Username that another row already has fails with a unique-violation error from
        // PostgreSQL, which EF Core raises as DbUpdateException.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.UtenteApi", b =>
        {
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

            // varchar(128), the widest bounded text column in the model.
            b.Property<string>("Denominazione")
                .IsRequired()
                .HasColumnType("character varying(128)")
                .HasMaxLength(128);

            // Email here is plain required text, not the Maybe<Email> jsonb used by Centro, and it
            // has no index.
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

            b.Property<Maybe<ResetPasswordToken>>("ResetPasswordToken")
                .IsRequired()
                .HasColumnType("jsonb");

            // A Maybe<LocalDateTime> holds a date and time with no zone or offset, and it is kept
            // in jsonb.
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

            // Text equality in PostgreSQL is case-sensitive under the default collations, so two
            // usernames that differ only in letter case are both accepted by this index.
            b.HasIndex("Username")
                .IsUnique();

            b.ToTable("UtentiApi");
        });

        // Carries three plain uuid references: IdCentro, IdCliente and IdProprieta. Only IdCliente
        // and IdProprieta are indexed. Targa also gets a non-unique B-tree index, so the same
        // Targa may appear on several rows.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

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
                .HasColumnType("uuid")
                .HasColumnName("IdCentro");

            b.Property<Guid>("IdCliente")
                .HasColumnType("uuid")
                .HasColumnName("IdCliente");

            b.Property<Guid>("IdProprieta")
                .HasColumnType("uuid")
                .HasColumnName("IdProprieta");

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
                .HasColumnType("text")
                .HasColumnName("Targa");

            b.Property<string>("Tipo")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Tipo");

            b.Property<string>("TipoCliente")
                .IsRequired()
                .HasColumnType("character varying(3)")
                .HasMaxLength(3)
                .HasColumnName("TipoCliente");

            b.Property<decimal>("Version")
                .IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            b.HasKey("Id");

            b.HasIndex("CodiceCrm")
                .HasMethod("gin");

            b.HasIndex("CodiceErp")
                .HasMethod("gin");

            b.HasIndex("IdCliente");

            b.HasIndex("IdProprieta");

            b.HasIndex("Targa");

            b.ToTable("Veicoli");
        });

        // Dependent of MasterCheck. MasterCheckId is a non-nullable uuid, and the relationship
        // near the end makes it a required foreign key with cascade delete, so each row belongs to
        // exactly one MasterCheck and is deleted with it. All nine types under Entities carry the
        // same table comment.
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

            b.Property<Maybe<EsitoControlloMasterCheck>>("Esito")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Guid>("MasterCheckId")
                .HasColumnType("uuid");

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

            b.Property<bool>("Obbligatorio")
                .HasColumnType("boolean");

            b.Property<int>("Ordine")
                .HasColumnType("integer");

            b.Property<string>("Testo")
                .IsRequired()
                .HasColumnType("character varying(250)")
                .HasMaxLength(250);

            // Tipo is limited to two characters here, while ModelloControlloMasterCheck keeps its
            // Tipo as unbounded text. A longer value fails on save into this column.
            b.Property<string>("Tipo")
                .IsRequired()
                .HasColumnType("character varying(2)")
                .HasMaxLength(2)
                .HasColumnName("Tipo");

            b.HasKey("Id");

            // The index on the foreign key lets both loading the Controlli of one MasterCheck and
            // the cascade on delete find their rows without a full table scan.
            b.HasIndex("MasterCheckId");

            b.ToTable("ControlliMasterCheck");

            // Stored with COMMENT ON TABLE. Changing or removing the text produces a schema
            // difference in the next migration, even though the comment does not affect how rows
            // are stored.
            b.HasComment("AutomaticEagerLoading");
        });

        // Dependent of SchedaDiLavoro through the nullable SchedaDiLavoroId. A row without a
        // parent is allowed, and deleting a SchedaDiLavoro removes its Lavori through the database
        // cascade. IdModelloLavoro, IdAddettoAssegnato and IdPonteAssegnato are Maybe<Identity>
        // jsonb values with no foreign keys.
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

            b.Property<Maybe<string>>("CategoriaErp")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<CodiceEsterno>>("CodiceArticolo")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<Note>>("Commento")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<string>("Descrizione")
                .IsRequired()
                .HasColumnType("character varying(100)")
                .HasMaxLength(100);

            b.Property<bool>("Eseguito")
                .HasColumnType("boolean");

            b.Property<Maybe<FirmaAddetto>>("FirmaEsecuzione")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<Identity>>("IdAddettoAssegnato")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<Identity>>("IdModelloLavoro")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<Identity>>("IdPonteAssegnato")
                .IsRequired()
                .HasColumnType("jsonb");

            // Even this integer is a Maybe<int> stored as JSON, not an integer column, so numeric
            // comparison in SQL needs a cast.
            b.Property<Maybe<int>>("NumeroRigaErp")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<Importo>>("PrezzoUnitario")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<Quantita>>("Quantita")
                .IsRequired()
                .HasColumnType("jsonb");

            // Guid? makes the relationship optional, so the column accepts NULL. EF Core fills it
            // in when the Lavoro is added to a tracked SchedaDiLavoro's Lavori collection.
            b.Property<Guid?>("SchedaDiLavoroId")
                .HasColumnType("uuid");

            b.HasKey("Id");

            // A GIN index, so Lavori can be searched by what their CodiceArticolo document
            // contains across all SchedeDiLavoro.
            b.HasIndex("CodiceArticolo")
                .HasMethod("gin");

            b.HasIndex("SchedaDiLavoroId");

            b.ToTable("Lavori");

            b.HasComment("AutomaticEagerLoading");
        });

        // Has the columns of Lavoro except CambioStagionale, CategoriaErp, CodiceArticolo and
        // NumeroRigaErp, and adds IdProblemaRilevato. IdProblemaRilevato is a required plain uuid
        // with no foreign key or index, so removing the ProblemiRilevati row it names leaves the
        // value in place.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAddizionale", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            b.Property<string>("Categoria")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Categoria");

            b.Property<Maybe<Note>>("Commento")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<string>("Descrizione")
                .IsRequired()
                .HasColumnType("character varying(100)")
                .HasMaxLength(100);

            b.Property<bool>("Eseguito")
                .HasColumnType("boolean");

            b.Property<Maybe<FirmaAddetto>>("FirmaEsecuzione")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<Identity>>("IdAddettoAssegnato")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<Identity>>("IdModelloLavoro")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<Identity>>("IdPonteAssegnato")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Guid>("IdProblemaRilevato")
                .HasColumnType("uuid")
                .HasColumnName("IdProblemaRilevato");

            b.Property<Maybe<Importo>>("PrezzoUnitario")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<Quantita>>("Quantita")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Guid?>("SchedaDiLavoroId")
                .HasColumnType("uuid");

            b.HasKey("Id");

            b.HasIndex("SchedaDiLavoroId");

            b.ToTable("LavoriAddizionali");

            b.HasComment("AutomaticEagerLoading");
        });

        // Has the same columns as LavoroAddizionale except IdProblemaRilevato. It hangs off
        // SchedaDiLavoro through its own LavoriAggiuntiDalTecnico collection and table.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAggiuntoDalTecnico", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            b.Property<string>("Categoria")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Categoria");

            b.Property<Maybe<Note>>("Commento")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<string>("Descrizione")
                .IsRequired()
                .HasColumnType("character varying(100)")
                .HasMaxLength(100);

            b.Property<bool>("Eseguito")
                .HasColumnType("boolean");

            b.Property<Maybe<FirmaAddetto>>("FirmaEsecuzione")
                .IsRequired()
                .HasColumnType("jsonb");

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

            b.Property<Guid?>("SchedaDiLavoroId")
                .HasColumnType("uuid");

            b.HasKey("Id");

            b.HasIndex("SchedaDiLavoroId");

            b.ToTable("LavoriAggiuntiDalTecnico");

            b.HasComment("AutomaticEagerLoading");
        });

        // The four Pneumatici types share Cai, Categoria, Dot, IdMarca, Misura, Modello and
        // NomeMarca. NomeMarca is a varchar(50) stored next to IdMarca, and since IdMarca has no
        // foreign key, the database does nothing to keep either in step with MarchePneumatici.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInDeposito", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            // Cai and Dot are optional Maybe<string> values kept in jsonb in all four Pneumatici
            // tables.
            b.Property<Maybe<string>>("Cai")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<string>("Categoria")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Categoria");

            // Maybe<DestinazionePneumaticoSmontato> in jsonb here, while PneumaticiSmontati stores
            // Destinazione as required text.
            b.Property<Maybe<DestinazionePneumaticoSmontato>>("Destinazione")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<string>>("Dot")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Guid>("IdMarca")
                .HasColumnType("uuid")
                .HasColumnName("IdMarca");

            // MisuraPneumatico is required and not wrapped in Maybe in every Pneumatici table, so
            // each row carries one.
            b.Property<MisuraPneumatico>("Misura")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<string>>("Modello")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<string>("NomeMarca")
                .IsRequired()
                .HasColumnType("character varying(50)")
                .HasMaxLength(50);

            // Optional jsonb here, but required text in PneumaticiInUso and PneumaticiSmontati.
            b.Property<Maybe<PosizionePneumatico>>("Posizione")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Guid?>("SchedaDiLavoroId")
                .HasColumnType("uuid");

            b.Property<Maybe<TipoCerchioPneumatico>>("TipoCerchio")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<string>>("Ubicazione")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<UsuraPneumatico>>("Usura")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<bool>("Utilizzato")
                .HasColumnType("boolean");

            b.HasKey("Id");

            b.HasIndex("SchedaDiLavoroId");

            b.ToTable("PneumaticiInDeposito");

            b.HasComment("AutomaticEagerLoading");
        });

        // IdLavoro is an optional Maybe<Identity> here and in PneumaticiSmontati, but a required
        // plain uuid in PneumaticiVenduti.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInUso", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            b.Property<Maybe<string>>("Cai")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<string>("Categoria")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Categoria");

            b.Property<Maybe<string>>("Dot")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<Identity>>("IdLavoro")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Guid>("IdMarca")
                .HasColumnType("uuid")
                .HasColumnName("IdMarca");

            b.Property<MisuraPneumatico>("Misura")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<string>>("Modello")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<string>("NomeMarca")
                .IsRequired()
                .HasColumnType("character varying(50)")
                .HasMaxLength(50);

            b.Property<bool>("Nuovo")
                .HasColumnType("boolean");

            b.Property<string>("Posizione")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Posizione");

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

        // Combines the required text Destinazione and Posizione of its own with the optional
        // TipoCerchio, Ubicazione and Usura also found on PneumaticiInDeposito.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoSmontato", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            b.Property<Maybe<string>>("Cai")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<string>("Categoria")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Categoria");

            b.Property<string>("Destinazione")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Destinazione");

            b.Property<Maybe<string>>("Dot")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<Identity>>("IdLavoro")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Guid>("IdMarca")
                .HasColumnType("uuid")
                .HasColumnName("IdMarca");

            b.Property<MisuraPneumatico>("Misura")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<string>>("Modello")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<string>("NomeMarca")
                .IsRequired()
                .HasColumnType("character varying(50)")
                .HasMaxLength(50);

            b.Property<string>("Posizione")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Posizione");

            b.Property<Guid?>("SchedaDiLavoroId")
                .HasColumnType("uuid");

            b.Property<Maybe<TipoCerchioPneumatico>>("TipoCerchio")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<string>>("Ubicazione")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<UsuraPneumatico>>("Usura")
                .IsRequired()
                .HasColumnType("jsonb");

            b.HasKey("Id");

            b.HasIndex("SchedaDiLavoroId");

            b.ToTable("PneumaticiSmontati");

            b.HasComment("AutomaticEagerLoading");
        });

        // Has no Posizione or Usura. IdLavoro is required, so each row names a Lavoro by value,
        // though no foreign key checks it. Montato is a NOT NULL boolean.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoVenduto", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            b.Property<Maybe<string>>("Cai")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<string>("Categoria")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Categoria");

            b.Property<Maybe<string>>("Dot")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Guid>("IdLavoro")
                .HasColumnType("uuid")
                .HasColumnName("IdLavoro");

            b.Property<Guid>("IdMarca")
                .HasColumnType("uuid")
                .HasColumnName("IdMarca");

            b.Property<MisuraPneumatico>("Misura")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<string>>("Modello")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<bool>("Montato")
                .HasColumnType("boolean");

            b.Property<string>("NomeMarca")
                .IsRequired()
                .HasColumnType("character varying(50)")
                .HasMaxLength(50);

            b.Property<Guid?>("SchedaDiLavoroId")
                .HasColumnType("uuid");

            b.HasKey("Id");

            b.HasIndex("SchedaDiLavoroId");

            b.ToTable("PneumaticiVenduti");

            b.HasComment("AutomaticEagerLoading");
        });

        // Matches the table as Up leaves it: CodiceControllo is required text, and Posizione and
        // TipoPneumatico are required jsonb Maybe values. None of the three has a default in this
        // model, so EF Core writes the entity's own values on insert. The database defaults from
        // Up only fill rows that existed before and inserts that leave the columns out.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ProblemaRilevato", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            b.Property<string>("CodiceControllo")
                .IsRequired()
                .HasColumnType("text");

            b.Property<Maybe<string>>("DescrizionePosizioneControllo")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<string>("DescrizioneTipologiaControllo")
                .IsRequired()
                .HasColumnType("text");

            // A required ImmutableList held in one jsonb value, so any change to the list is saved
            // by writing the whole list again.
            b.Property<ImmutableList<DescrizioneProblemaRilevato>>("DescrizioniProblemiRilevati")
                .IsRequired()
                .HasColumnType("jsonb");

            // An optional reference by value to a ControlliMasterCheck row. There is no foreign
            // key, so deleting that check leaves this row untouched.
            b.Property<Maybe<Identity>>("IdControlloMasterCheck")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<PosizioneProblema>>("Posizione")
                .IsRequired()
                .HasColumnType("jsonb");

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

            b.Property<Maybe<TipologiaPneumatico>>("TipoPneumatico")
                .IsRequired()
                .HasColumnType("jsonb");

            b.HasKey("Id");

            b.HasIndex("SchedaDiLavoroId");

            b.ToTable("ProblemiRilevati");

            b.HasComment("AutomaticEagerLoading");
        });

        // ToView maps the type to a database view, and EF Core leaves view-mapped types out of
        // migrations, so nothing is created for it here. The view has to exist and expose these
        // columns by name, or queries fail when PostgreSQL reports the missing relation or column.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.ClienteView", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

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

            b.Property<string>("Tipo")
                .IsRequired()
                .HasColumnType("character varying(3)")
                .HasMaxLength(3)
                .HasColumnName("Tipo");

            b.HasKey("Id");

            b.ToView("ViewClienti");
        });

        // The required text columns AddettoAssegnato and PonteAssegnato sit beside the
        // Maybe<Identity> ids IdAddettoAssegnato and IdPonteAssegnato, so one row gives both the
        // id and the text.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.LavoroAddizionaleView", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            b.Property<string>("AddettoAssegnato")
                .IsRequired()
                .HasColumnType("text");

            b.Property<string>("Categoria")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Categoria");

            b.Property<Maybe<Note>>("Commento")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<string>("Descrizione")
                .IsRequired()
                .HasColumnType("character varying(50)")
                .HasMaxLength(50);

            b.Property<bool>("Eseguito")
                .HasColumnType("boolean");

            b.Property<Maybe<Identity>>("IdAddettoAssegnato")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<Identity>>("IdPonteAssegnato")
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

            b.ToView("ViewLavoriAddizionali");
        });

        // The same set of columns as LavoroAddizionaleView, mapped to its own view.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.LavoroAggiuntoDalTecnicoView", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            b.Property<string>("AddettoAssegnato")
                .IsRequired()
                .HasColumnType("text");

            b.Property<string>("Categoria")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Categoria");

            b.Property<Maybe<Note>>("Commento")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<string>("Descrizione")
                .IsRequired()
                .HasColumnType("character varying(50)")
                .HasMaxLength(50);

            b.Property<bool>("Eseguito")
                .HasColumnType("boolean");

            b.Property<Maybe<Identity>>("IdAddettoAssegnato")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<Identity>>("IdPonteAssegnato")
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

            b.ToView("ViewLavoriAggiuntiDalTecnico");
        });

        // Adds CategoriaErp, CodiceArticolo and NumeroRigaErp to the columns of the other two
        // Lavoro views.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.LavoroView", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            b.Property<string>("AddettoAssegnato")
                .IsRequired()
                .HasColumnType("text");

            b.Property<string>("Categoria")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Categoria");

            b.Property<Maybe<string>>("CategoriaErp")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<CodiceEsterno>>("CodiceArticolo")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<Note>>("Commento")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<string>("Descrizione")
                .IsRequired()
                .HasColumnType("character varying(50)")
                .HasMaxLength(50);

            b.Property<bool>("Eseguito")
                .HasColumnType("boolean");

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

            b.ToView("ViewLavori");
        });

        // Each row carries a TemplateId uuid next to the check fields. EF Core tracks rows by Id,
        // so if the view returned two rows with the same Id, a tracking query would materialize
        // them as one entity.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.ModelloControlloTemplateMasterCheckView", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            b.Property<string>("Codice")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Codice");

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
                .HasColumnType("character varying(50)")
                .HasMaxLength(50);

            b.Property<string>("Stato")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Stato");

            b.Property<Guid>("TemplateId")
                .HasColumnType("uuid")
                .HasColumnName("TemplateId");

            b.Property<string>("Testo")
                .IsRequired()
                .HasColumnType("character varying(250)")
                .HasMaxLength(250);

            b.Property<string>("Tipo")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Tipo");

            b.Property<Maybe<ModelloValoreControlloMasterCheck>>("Valore")
                .IsRequired()
                .HasColumnType("jsonb");

            b.HasKey("Id");

            b.ToView("ViewModelliControlloTemplateMasterCheck");
        });

        // IdCentroTemplateModelliServizi and IdTemplateModelliServizi are non-nullable uuids, so
        // every row carries both, next to an IdCentro that may be absent.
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
                .HasColumnType("character varying(250)")
                .HasMaxLength(250);

            b.Property<Maybe<Identity>>("IdCentro")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Guid>("IdCentroTemplateModelliServizi")
                .HasColumnType("uuid")
                .HasColumnName("IdCentroTemplateModelliServizi");

            b.Property<Guid>("IdTemplateModelliServizi")
                .HasColumnType("uuid")
                .HasColumnName("IdTemplateModelliServizi");

            b.Property<string>("Nome")
                .IsRequired()
                .HasColumnType("character varying(50)")
                .HasMaxLength(50);

            b.Property<Maybe<Importo>>("PrezzoUnitario")
                .IsRequired()
                .HasColumnType("jsonb");

            b.HasKey("Id");

            b.ToView("ViewModelliServizi");
        });

        // Unlike the other views, several columns here are nullable: CognomeAddettoAssegnato,
        // NomeAddettoAssegnato, PonteAssegnato, Targa, TipoVeicolo, the two assigned ids and the
        // appointment date, time and DataTermine. The view may return NULL in any of them.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.SchedaDiLavoroView", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            // Typed Maybe<IspezioneVeicolo>, the same type as SchedaDiLavoro's IspezioneVeicolo,
            // but under a different name.
            b.Property<Maybe<IspezioneVeicolo>>("AnalisiVeicolo")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<Appuntamento>>("Appuntamento")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<bool>("CambioStagionale")
                .HasColumnType("boolean");

            b.Property<bool>("CambioStagionaleGestito")
                .HasColumnType("boolean");

            b.Property<string>("CognomeAddettoAssegnato")
                .HasColumnType("text");

            // DataAppuntamento and OraAppuntamento are real date and time columns beside the jsonb
            // Appuntamento, so filtering and sorting by appointment can use SQL date and time
            // comparison.
            b.Property<LocalDate?>("DataAppuntamento")
                .HasColumnType("date");

            // timestamp without time zone matches LocalDateTime: no offset is stored, and none is
            // applied on reading.
            b.Property<LocalDateTime?>("DataTermine")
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

            // An IEnumerable<string> in jsonb, next to DescrizioneLavori as plain text.
            b.Property<IEnumerable<string>>("DescrizioniLavori")
                .IsRequired()
                .HasColumnType("jsonb");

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

            b.Property<Maybe<Identity>>("IdVeicolo")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<InformazioniVeicolo>>("InformazioniVeicolo")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<Kilometri>>("KilometriAttuali")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<bool>("LavoriEPneumaticiInSolaLettura")
                .HasColumnType("boolean");

            b.Property<string>("NomeAddettoAssegnato")
                .HasColumnType("text");

            b.Property<Maybe<Note>>("NoteCliente")
                .IsRequired()
                .HasColumnType("jsonb");

            // The four counts are plain integer columns whose values come from the view's SQL.
            // Nothing in the model relates NumeroProblemiRilevati to the Gestiti and DaGestire
            // counts.
            b.Property<int>("NumeroLavori")
                .HasColumnType("integer");

            b.Property<int>("NumeroProblemiRilevati")
                .HasColumnType("integer");

            b.Property<int>("NumeroProblemiRilevatiDaGestire")
                .HasColumnType("integer");

            b.Property<int>("NumeroProblemiRilevatiGestiti")
                .HasColumnType("integer");

            b.Property<LocalTime?>("OraAppuntamento")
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
                .HasColumnType("character varying(3)")
                .HasMaxLength(3)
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

        // Marca and Modello are required text here, whereas Veicolo itself keeps its details in
        // the optional Informazioni jsonb document.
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
                .HasColumnType("character varying(3)")
                .HasMaxLength(3)
                .HasColumnName("TipoCliente");

            b.HasKey("Id");

            b.ToView("ViewVeicoli");
        });

        // HasOne with a null navigation name means ControlloMasterCheck has no property pointing
        // back, and WithMany names the collection on MasterCheck. IsRequired and the non-nullable
        // MasterCheckId make the foreign key NOT NULL. Cascade adds ON DELETE CASCADE, so deleting
        // a MasterCheck deletes its ControlliMasterCheck rows in the database, and EF Core deletes
        // tracked dependents as well.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
        {
            b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                .WithMany("Controlli")
                .HasForeignKey("MasterCheckId")
                .OnDelete(DeleteBehavior.Cascade)
                .IsRequired();
        });

        // There is no IsRequired here, so the foreign key stays optional. Cascade still applies:
        // deleting a SchedaDiLavoro removes its Lavori, while a Lavoro with a NULL
        // SchedaDiLavoroId belongs to no SchedaDiLavoro and is unaffected.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
        {
            b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                .WithMany("Lavori")
                .HasForeignKey("SchedaDiLavoroId")
                .OnDelete(DeleteBehavior.Cascade);
        });

        // The same optional cascading relationship, through the LavoriAddizionali collection.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAddizionale", b =>
        {
            b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                .WithMany("LavoriAddizionali")
                .HasForeignKey("SchedaDiLavoroId")
                .OnDelete(DeleteBehavior.Cascade);
        });

        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAggiuntoDalTecnico", b =>
        {
            b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                .WithMany("LavoriAggiuntiDalTecnico")
                .HasForeignKey("SchedaDiLavoroId")
                .OnDelete(DeleteBehavior.Cascade);
        });

        // The four Pneumatici relationships follow the same optional cascading pattern, each
        // through its own collection on SchedaDiLavoro.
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

        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoVenduto", b =>
        {
            b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                .WithMany("PneumaticiVenduti")
                .HasForeignKey("SchedaDiLavoroId")
                .OnDelete(DeleteBehavior.Cascade);
        });

        // ProblemiRilevati rows, including the three columns Up adds, are deleted with their
        // SchedaDiLavoro like the other child rows.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ProblemaRilevato", b =>
        {
            b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                .WithMany("ProblemiRilevati")
                .HasForeignKey("SchedaDiLavoroId")
                .OnDelete(DeleteBehavior.Cascade);
        });

        // Navigation registers Controlli as the MasterCheck end of the relationship above. It adds
        // no column; it only tells EF Core which collection to fill.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
        {
            b.Navigation("Controlli");
        });

        // Registers the eight collections on SchedaDiLavoro, one per child table. Loading a
        // SchedaDiLavoro with all of them included reads eight tables besides its own.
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
