/*
 * Adds five columns to existing PostgreSQL tables through EF Core and records the full entity
 * model as it stands after that change. Up adds one non-null boolean to SchedeDiLavoro and two
 * required text columns to each of ModelliControlloMasterCheck and ControlliMasterCheck. Each of
 * these columns carries a default, so tables that already hold rows can take the NOT NULL
 * constraint. Down drops the same five columns. BuildTargetModel issues no SQL; it describes the
 * tables, the views, the jsonb-stored value objects, the concurrency tokens, the indexes and the
 * cascade links from SchedaDiLavoro and MasterCheck to their child tables, which EF reads as the
 * model state at this step.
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

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations;

/// <summary>
/// DbContext ties this migration to CentroServiziDbContext, so only migrations run for that context
/// pick it up. The Migration ID is the sort key: EF applies pending migrations in ascending ID
/// order and writes the ID into its history table once Up succeeds. Changing the ID would make a
/// database that has already applied this step see it as new and run Up again.
/// </summary>
[DbContext(typeof(CentroServiziDbContext))]
[Migration("20210201101716_y105")]
public class y105 : Migration
{
    /// <summary>
    /// The five AddColumn operations below are independent, so their order doesn't matter. Every
    /// column name and table name here must match a property declared in BuildTargetModel further
    /// down. If a database already has any of these columns, the whole migration fails on that
    /// operation.
    /// </summary>
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Existing SchedeDiLavoro rows get false. The matching model property declares no default,
        // so EF always writes the entity's own value on insert. The database default therefore
        // only matters for rows that existed before this step and for SQL inserts that leave the
        // column out.
        migrationBuilder.AddColumn<bool>(
            name: "LavoriEPneumaticiInSolaLettura",
            table: "SchedeDiLavoro",
            type: "boolean",
            nullable: false,
            defaultValue: false);

        // PostgreSQL text has no length limit, so the only constraint is NOT NULL. Existing rows
        // take the declared default. New rows written through EF must supply a non-null string, or
        // the insert fails.
        migrationBuilder.AddColumn<string>(
            name: "Categoria",
            table: "ModelliControlloMasterCheck",
            type: "text",
            nullable: false,
            defaultValue: "");

        // The second column on the same table follows the same pattern. The model lists Categoria
        // and CategoriaLavoro side by side on ModelloControlloMasterCheck, and both become NOT
        // NULL text.
        migrationBuilder.AddColumn<string>(
            name: "CategoriaLavoro",
            table: "ModelliControlloMasterCheck",
            type: "text",
            nullable: false,
            defaultValue: "");

        // This adds to the child table mapped from the ControlloMasterCheck entity, which hangs
        // off MasterCheck through MasterCheckId. Existing child rows get the default regardless of
        // their parent's state.
        migrationBuilder.AddColumn<string>(
            name: "CategoriaControllo",
            table: "ControlliMasterCheck",
            type: "text",
            nullable: false,
            defaultValue: "");

        // CategoriaLavoro exists both on the template table above and on this per-check table.
        // Nothing in this schema links or copies the value between the two, so each table stores
        // its own copy.
        migrationBuilder.AddColumn<string>(
            name: "CategoriaLavoro",
            table: "ControlliMasterCheck",
            type: "text",
            nullable: false,
            defaultValue: "");
    }

    /// <summary>
    /// Down reverses Up one column at a time; it runs when the database is moved to a target
    /// earlier than this migration. Dropping a column discards its stored values, so running Up
    /// again later restores only the defaults, not the earlier data.
    /// </summary>
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // This removes the boolean added first in Up. The model of the previous migration must no
        // longer declare this property, or the next model diff would try to add it again.
        migrationBuilder.DropColumn(
            name: "LavoriEPneumaticiInSolaLettura",
            table: "SchedeDiLavoro");

        // This drops both Categoria columns from the template table. Any view or query that reads
        // them must be gone first, or PostgreSQL refuses the drop because of the dependency.
        migrationBuilder.DropColumn(
            name: "Categoria",
            table: "ModelliControlloMasterCheck");

        migrationBuilder.DropColumn(
            name: "CategoriaLavoro",
            table: "ModelliControlloMasterCheck");

        // This drops the columns from the child table, leaving ControlliMasterCheck with only the
        // columns it had before this step.
        migrationBuilder.DropColumn(
            name: "CategoriaControllo",
            table: "ControlliMasterCheck");

        migrationBuilder.DropColumn(
            name: "CategoriaLavoro",
            table: "ControlliMasterCheck");
    }

    /// <summary>
    /// This builds the model this migration leads to, with every entity named by its full type name
    /// as a string. Renaming a domain class without changing these strings makes design-time
    /// tooling treat it as a different entity. Nothing here runs against the database; EF reads it
    /// as metadata about the schema at this point.
    /// </summary>
    protected override void BuildTargetModel(ModelBuilder modelBuilder)
    {
        // Identity-by-default columns apply to integer keys; every key declared here is a uuid, so
        // this sets no generation strategy for them. The MaxIdentifierLength of 63 matches
        // PostgreSQL's identifier limit, and EF shortens generated constraint and index names that
        // would exceed it. Npgsql quotes every identifier, so raw SQL must use double quotes such
        // as "SchedeDiLavoro", because unquoted names fold to lowercase.
        NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder)
            .HasAnnotation("Relational:MaxIdentifierLength", 63)
            .HasAnnotation("ProductVersion", "5.0.0");

        // Addetto sets out the column pattern that the other aggregates repeat: a uuid Id,
        // UserInfo audit fields in jsonb, creation and modification times as timestamptz, a
        // Deleted flag with optional jsonb details, and a Version concurrency token. The notes
        // here apply wherever the same property appears again.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
        {
            // The primary key is a uuid. HasColumnName repeats the property name, so the column is
            // literally "Id" and case-sensitive in SQL. No store-side generation is configured, so
            // the value comes from the application or EF's client-side Guid generation.
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            // The varchar(50) limit is checked by PostgreSQL: a 51-character surname makes the
            // INSERT or UPDATE fail with an error rather than being cut short. Any validation
            // limit in the domain should stay at or below 50.
            b.Property<string>("Cognome")
                .IsRequired()
                .HasMaxLength(50)
                .HasColumnType("character varying(50)");

            // UserInfo is stored inline as a jsonb document, with no separate table or foreign
            // key. IsRequired makes the column NOT NULL, so every row must carry a creator.
            b.Property<UserInfo>("CreatedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            // PostgreSQL timestamp with time zone keeps only the instant, normalised to UTC. The
            // zone of the ZonedDateTime written is not stored, so reading it back cannot recover
            // the original zone.
            b.Property<ZonedDateTime>("CreationDate")
                .HasColumnType("timestamp with time zone");

            // This is a plain boolean with no default in the model, so EF writes false for a new
            // entity unless the domain sets it. No index or filter in this schema uses it.
            b.Property<bool>("Deleted")
                .HasColumnType("boolean");

            // The Maybe wrapper is stored as jsonb, and IsRequired makes the column NOT NULL. An
            // empty Maybe must therefore be written as some non-null JSON value, never as SQL
            // NULL, and queries cannot use IS NULL to find rows without a deleter.
            b.Property<Maybe<UserInfo>>("DeletedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            // Unlike CreationDate, the deletion time lives inside jsonb, so SQL comparisons or
            // ranges on it work on JSON values rather than on timestamptz. No index is declared on
            // it.
            b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                .IsRequired()
                .HasColumnType("jsonb");

            // IdCentro is a plain uuid with no relationship configured anywhere in this model. The
            // database therefore has no foreign key: a value pointing at a missing or removed
            // Centro row is accepted.
            b.Property<Guid>("IdCentro")
                .HasColumnType("uuid")
                .HasColumnName("IdCentro");

            b.Property<UserInfo>("LastModifiedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            // LastModifiedDate has no concurrency role; Version alone is the token. Changes to
            // this timestamp don't affect optimistic-concurrency checks.
            b.Property<ZonedDateTime>("LastModifiedDate")
                .HasColumnType("timestamp with time zone");

            b.Property<string>("Nome")
                .IsRequired()
                .HasMaxLength(50)
                .HasColumnType("character varying(50)");

            // A one-character code: any value longer than one character makes the write fail. No
            // check constraint limits which characters are allowed, so the set of valid codes is
            // enforced only outside the database.
            b.Property<string>("Ruolo")
                .IsRequired()
                .HasMaxLength(1)
                .HasColumnType("character varying(1)")
                .HasColumnName("Ruolo");

            // Stato follows the same single-character rule as Ruolo. Because no index is declared
            // on it, filtering Addetti by Stato reads without an index.
            b.Property<string>("Stato")
                .IsRequired()
                .HasMaxLength(1)
                .HasColumnType("character varying(1)")
                .HasColumnName("Stato");

            // EF adds the originally loaded Version to the WHERE clause of every UPDATE and
            // DELETE. For example, if an entity was loaded with Version 5 and the row now holds 6,
            // the statement matches zero rows and EF throws DbUpdateConcurrencyException.
            // numeric(20,0) holds integers of up to 20 digits with no fraction, so
            // 18446744073709551615 still fits.
            b.Property<decimal>("Version")
                .IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            // The single-column primary key on Id also gives PostgreSQL's implicit unique index.
            b.HasKey("Id");

            // The table name is given explicitly and quoted by Npgsql, so it stays "Addetti"
            // exactly, independent of the class name.
            b.ToTable("Addetti");
        });

        // Centro uses the same audit and Version pattern as Addetto, plus a text code, an owning
        // Proprieta id and jsonb contact data.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            // CodiceCentro is required text with no uniqueness rule. The index declared below is
            // non-unique, so two centri can share a code as far as the database is concerned.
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

            // IdProprieta has no relationship configured, like the other Id columns of aggregates.
            // It is indexed below, but no foreign key is created.
            b.Property<Guid>("IdProprieta")
                .HasColumnType("uuid")
                .HasColumnName("IdProprieta");

            b.Property<UserInfo>("LastModifiedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<ZonedDateTime>("LastModifiedDate")
                .HasColumnType("timestamp with time zone");

            // Even a single optional string is stored as jsonb here because of the Maybe wrapper.
            // Plain text comparisons in SQL don't apply directly; the JSON value must be extracted
            // first.
            b.Property<Maybe<string>>("NomeErp")
                .IsRequired()
                .HasColumnType("jsonb");

            // Recapito is a required value object stored as one jsonb document. Its inner fields
            // have no column-level length or null checks.
            b.Property<Recapito>("Recapito")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<decimal>("Version")
                .IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            b.HasKey("Id");

            // HasIndex without IsUnique or HasMethod creates a default btree index that allows
            // duplicates; it speeds equality lookups by code.
            b.HasIndex("CodiceCentro");

            b.HasIndex("IdProprieta");

            b.ToTable("Centri");
        });

        // Cliente keeps its personal data in jsonb blobs, the B2B and B2C variants each optional,
        // and keeps external CRM and ERP codes with GIN indexes. The schema has no constraint
        // tying which variant is present to the Tipo column.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            // Both anagrafica columns are NOT NULL even though they are optional, so each row
            // stores a JSON value for both. The B2B and B2C variants are independent columns, not
            // one shared column.
            b.Property<Maybe<AnagraficaClienteB2B>>("AnagraficaB2B")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<AnagraficaClienteB2C>>("AnagraficaB2C")
                .IsRequired()
                .HasColumnType("jsonb");

            // The CRM and ERP codes are optional jsonb values with their own version fields
            // further down. Uniqueness is not enforced, so two clienti can share the same external
            // code.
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

            b.Property<Maybe<string>>("ErpVersion")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Guid>("IdCentro")
                .HasColumnType("uuid")
                .HasColumnName("IdCentro");

            b.Property<Guid>("IdProprieta")
                .HasColumnType("uuid")
                .HasColumnName("IdProprieta");

            // InformativaPrivacy is required and not wrapped in Maybe, so each cliente row must
            // carry a privacy document.
            b.Property<InformativaPrivacy>("InformativaPrivacy")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<UserInfo>("LastModifiedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<ZonedDateTime>("LastModifiedDate")
                .HasColumnType("timestamp with time zone");

            // Tipo is limited to three characters, and longer codes make the write fail. The same
            // varchar(3) limit appears on TipoCliente in SchedeDiLavoro, Veicoli and several
            // views.
            b.Property<string>("Tipo")
                .IsRequired()
                .HasMaxLength(3)
                .HasColumnType("character varying(3)")
                .HasColumnName("Tipo");

            b.Property<decimal>("Version")
                .IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            b.HasKey("Id");

            // A GIN index on a jsonb column serves containment (@>) and key-existence operators. A
            // query that matches codes with plain equality on the whole column does not use it.
            // This applies the same way to CodiceErp below.
            b.HasIndex("CodiceCrm")
                .HasMethod("gin");

            b.HasIndex("CodiceErp")
                .HasMethod("gin");

            b.HasIndex("IdProprieta");

            b.ToTable("Clienti");
        });

        // ConfigurazioneCentro holds per-centro day counts in plain integer columns alongside the
        // usual audit fields and Version token.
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

            // 32-bit integers with no check constraint, so negative values and zero are stored as
            // given. Any range rule lives outside the database.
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

        // ConfigurazioneSistema records a default template id and a language, with the standard
        // audit pattern.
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

            // This uuid names a TemplateMasterCheck only by convention: no relationship is
            // configured, so deleting that template leaves this value pointing at nothing, without
            // any database error.
            b.Property<Guid>("IdTemplateMasterCheckPredefinito")
                .HasColumnType("uuid")
                .HasColumnName("IdTemplateMasterCheckPredefinito");

            b.Property<UserInfo>("LastModifiedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<ZonedDateTime>("LastModifiedDate")
                .HasColumnType("timestamp with time zone");

            // Lingua is required text with no length limit or check, so any string is accepted.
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

        // MarcaPneumatico is a catalogue row with a name and an ordering number.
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
                .HasMaxLength(50)
                .HasColumnType("character varying(50)");

            // Ordine has no unique index, so two marche may share a position. Code that sorts by
            // it alone gets an unspecified order for ties.
            b.Property<int>("Ordine")
                .HasColumnType("integer");

            b.Property<decimal>("Version")
                .IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            b.HasKey("Id");

            b.ToTable("MarchePneumatici");
        });

        // MasterCheck stores the brake, lamp and tyre checks as required jsonb documents. Its list
        // of individual checks, Controlli, lives in the separate ControlliMasterCheck table,
        // linked through the relationship declared near the end.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            b.Property<bool>("ChilometriValidati")
                .HasColumnType("boolean");

            // Required and not wrapped in Maybe, so each MasterCheck row must carry all three
            // check documents from the start.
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

            // IdSchedaDiLavoro has no relationship and no index declared, so finding the
            // MasterCheck of a given scheda has no index to use, and the database accepts ids of
            // non-existent schede.
            b.Property<Guid>("IdSchedaDiLavoro")
                .HasColumnType("uuid")
                .HasColumnName("IdSchedaDiLavoro");

            b.Property<UserInfo>("LastModifiedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<ZonedDateTime>("LastModifiedDate")
                .HasColumnType("timestamp with time zone");

            // Validato and ValidatoConErrori are two independent booleans; no constraint stops
            // both from being true on the same row.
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

        // ModelloControlloMasterCheck is a reusable check definition. Categoria and
        // CategoriaLavoro are the columns this migration's Up adds, shown here so the target model
        // agrees with the database.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            // In the model this is required text with no default, so EF must always send a
            // non-null value. Only rows that predate this migration rely on the default set in Up.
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

            // The negative-outcome settings and the value settings of a check are optional jsonb
            // documents. The same two types are copied onto ControlloMasterCheck, where they
            // appear as ModelloEsitoNegativo and ModelloValore.
            b.Property<Maybe<EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
                .IsRequired()
                .HasColumnType("jsonb");

            // Here IdCentro is an optional Identity in jsonb rather than a uuid column, so
            // filtering by centro goes through JSON extraction. An empty value still occupies the
            // column because of NOT NULL.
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
                .HasMaxLength(50)
                .HasColumnType("character varying(50)");

            b.Property<bool>("NonModificabile")
                .HasColumnType("boolean");

            b.Property<string>("Stato")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Stato");

            // Testo allows up to 250 characters and Nome up to 50. Writes that exceed either limit
            // fail.
            b.Property<string>("Testo")
                .IsRequired()
                .HasMaxLength(250)
                .HasColumnType("character varying(250)");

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

        // ModelloServizio defines a service with an optional unit price and an optional owning
        // centro, both stored in jsonb.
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

            // The price is an optional Importo document. Sums or comparisons in SQL need to
            // extract the amount from JSON, since there is no numeric column to aggregate
            // directly.
            b.Property<Maybe<Importo>>("PrezzoUnitario")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<decimal>("Version")
                .IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            b.HasKey("Id");

            b.ToTable("ModelliServizio");
        });

        // PacchettoServizi groups services by id inside one jsonb list instead of a join table.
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

            // The referenced ids live inside the JSON list, so the database does not check that
            // they exist and does not cascade anything when a ModelloServizio is removed. An empty
            // package still stores a non-null list.
            b.Property<ImmutableList<Identity>>("Servizi")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<decimal>("Version")
                .IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            b.HasKey("Id");

            b.ToTable("PacchettiServizi");
        });

        // Ponte is a work bay belonging to a centro, with a one-character state code and a
        // 50-character name.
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
                .HasMaxLength(50)
                .HasColumnType("character varying(50)");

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

        // Proprieta holds company identity data as required text.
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

            // PartitaIva is required text with no index or uniqueness rule, so duplicates are
            // accepted and lookups by it have no index.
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

        // SchedaDiLavoro is the aggregate with the most columns; its eight child collections
        // (jobs, tyres in four states, detected problems) are separate tables that cascade from
        // it, as configured at the end.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            // The appointment is an optional jsonb document. The read model SchedaDiLavoroView
            // exposes its date and time as separate typed columns.
            b.Property<Maybe<Appuntamento>>("Appuntamento")
                .IsRequired()
                .HasColumnType("jsonb");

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

            // The next inspection date is stored as an optional year-month in jsonb, so date
            // arithmetic in SQL must extract it first.
            b.Property<Maybe<YearMonth>>("DataProssimaRevisione")
                .IsRequired()
                .HasColumnType("jsonb");

            // DataTermine is optional jsonb here, while SchedaDiLavoroView exposes a nullable
            // timestamp column of the same name. Any SQL that compares them must account for the
            // different storage.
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

            // A plain uuid with no relationship: it is always present, but nothing in the database
            // checks it against TemplateMasterCheck.
            b.Property<Guid>("IdTemplateMasterCheck")
                .HasColumnType("uuid")
                .HasColumnName("IdTemplateMasterCheck");

            // The vehicle link is optional and kept in jsonb, unlike IdCliente, which is a
            // required, indexed uuid column.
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

            // This is the boolean added by Up. EF sends the entity value on every insert and
            // update, so the database default of false only covered rows present when the column
            // was added.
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

            // Stato is unbounded text here, unlike the one-character Stato columns on Addetti and
            // Ponti, so longer codes are accepted.
            b.Property<string>("Stato")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Stato");

            // TipoCliente is capped at three characters, the same limit as Tipo on Clienti. Longer
            // values make the write fail.
            b.Property<string>("TipoCliente")
                .IsRequired()
                .HasMaxLength(3)
                .HasColumnType("character varying(3)")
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

            // The CRM and ERP codes are GIN-indexed for containment queries, as on Clienti. The
            // btree indexes that follow serve equality lookups on the centro and cliente ids.
            b.HasIndex("CodiceCrm")
                .HasMethod("gin");

            b.HasIndex("CodiceErp")
                .HasMethod("gin");

            b.HasIndex("IdCentro");

            b.HasIndex("IdCliente");

            b.ToTable("SchedeDiLavoro");
        });

        // TemplateMasterCheck keeps its list of checks inline as a jsonb list, whereas MasterCheck
        // keeps its checks as rows in a child table.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            b.Property<string>("Codice")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Codice");

            // The whole list is rewritten as one jsonb value on each save. Changing one check's
            // data means updating this column on the template row, and the concurrency token
            // guards it.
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

        // TemplateModelliServizi attaches an inline list of service models to a required centro
        // uuid.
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

            // The list is stored as one NOT NULL jsonb value, so an empty template still holds a
            // list. The items are not rows, so nothing in the database can reference them
            // individually.
            b.Property<ImmutableList<ModelloServizioTemplateModelliServizi>>("Modelli")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<decimal>("Version")
                .IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            b.HasKey("Id");

            b.ToTable("TemplateModelliServizi");
        });

        // UtenteApi holds API login records with a username, an email, an enable flag and optional
        // centro and proprieta scopes in jsonb.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.UtenteApi", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            // Abilitato is a plain boolean with no default in the model, so EF writes whatever the
            // entity holds when the row is inserted.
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

            // Denominazione is the only length-limited text here (128). Email, Username and
            // Culture are unbounded text.
            b.Property<string>("Denominazione")
                .IsRequired()
                .HasMaxLength(128)
                .HasColumnType("character varying(128)");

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

            // The token is an optional jsonb document, and the last-access time is optional jsonb
            // as well. Neither has an index.
            b.Property<Maybe<ResetPasswordToken>>("ResetPasswordToken")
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

            // The unique index makes PostgreSQL reject a second row with the same Username. The
            // comparison is case-sensitive for text, so names differing only in case both pass.
            // Rows with Deleted set to true still hold their username, because the index has no
            // filter.
            b.HasIndex("Username")
                .IsUnique();

            b.ToTable("UtentiApi");
        });

        // Veicolo links a plate to a cliente and a proprieta through uuid columns, with the
        // driver, fleet manager and vehicle data as optional jsonb documents.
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

            // Targa is required text with a non-unique btree index, declared below, so the same
            // plate may appear on several rows and lookups by plate are indexed.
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

            b.HasIndex("CodiceCrm")
                .HasMethod("gin");

            b.HasIndex("CodiceErp")
                .HasMethod("gin");

            b.HasIndex("IdCliente");

            b.HasIndex("IdProprieta");

            // This index on Targa allows duplicates. Together with IdCliente and IdProprieta it
            // gives three btree lookups, alongside the two GIN indexes on the external codes.
            b.HasIndex("Targa");

            b.ToTable("Veicoli");
        });

        // ControlloMasterCheck is one check row inside a MasterCheck. CategoriaControllo and
        // CategoriaLavoro are the columns this migration's Up adds to ControlliMasterCheck.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            // This is required text without a model default, so EF must send a value. Only rows
            // that existed before this migration rely on the default set in Up.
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

            // This is the foreign key to MasterCheck. It is non-nullable, and the relationship at
            // the end marks it required with cascade delete, so every check belongs to exactly one
            // MasterCheck and disappears with it.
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

            // Ordine is a plain integer with no uniqueness per MasterCheck, so two checks in the
            // same MasterCheck can share a position.
            b.Property<int>("Ordine")
                .HasColumnType("integer");

            b.Property<string>("Testo")
                .IsRequired()
                .HasMaxLength(250)
                .HasColumnType("character varying(250)");

            // Tipo is capped at two characters on this table, while ModelloControlloMasterCheck
            // stores Tipo as unbounded text.
            b.Property<string>("Tipo")
                .IsRequired()
                .HasMaxLength(2)
                .HasColumnType("character varying(2)")
                .HasColumnName("Tipo");

            b.HasKey("Id");

            b.HasIndex("MasterCheckId");

            b.ToTable("ControlliMasterCheck");

            // HasComment stores this exact string as the table's comment in PostgreSQL and as
            // metadata on the entity type. Code that looks the marker up by its value stops
            // matching if the text is changed. The same marker is set on each child table below.
            b.HasComment("AutomaticEagerLoading");
        });

        // Lavoro is a job line attached to a SchedaDiLavoro, with optional ERP data, pricing,
        // quantity and assignments in jsonb.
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

            // Descrizione is capped at 100 characters here. Writes that exceed it fail.
            b.Property<string>("Descrizione")
                .IsRequired()
                .HasMaxLength(100)
                .HasColumnType("character varying(100)");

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

            // The ERP row number is an optional int wrapped in jsonb, not an integer column, so
            // numeric SQL operations must extract it first.
            b.Property<Maybe<int>>("NumeroRigaErp")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<Importo>>("PrezzoUnitario")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<Quantita>>("Quantita")
                .IsRequired()
                .HasColumnType("jsonb");

            // The nullable foreign key makes the link optional: a Lavoro row may exist with no
            // scheda. When the scheda is deleted, cascade removes the rows that do point at it.
            b.Property<Guid?>("SchedaDiLavoroId")
                .HasColumnType("uuid");

            b.HasKey("Id");

            // A GIN index on the article code serves containment queries. The plain index on
            // SchedaDiLavoroId below serves loading the jobs of one scheda.
            b.HasIndex("CodiceArticolo")
                .HasMethod("gin");

            b.HasIndex("SchedaDiLavoroId");

            b.ToTable("Lavori");

            b.HasComment("AutomaticEagerLoading");
        });

        // LavoroAddizionale mirrors Lavoro without the ERP fields and adds a required reference to
        // the problem it answers.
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
                .HasMaxLength(100)
                .HasColumnType("character varying(100)");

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

            // IdProblemaRilevato is a required uuid with no relationship, so the referenced
            // ProblemaRilevato row is not checked, and deleting that problem does not remove this
            // job.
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

        // LavoroAggiuntoDalTecnico has the same shape as LavoroAddizionale but no problem
        // reference. It has its own table and its own collection on SchedaDiLavoro.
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
                .HasMaxLength(100)
                .HasColumnType("character varying(100)");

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

        // PneumaticoInDeposito describes a stored tyre. Misura is required, and the brand is kept
        // both as an id and as a denormalised 50-character name.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInDeposito", b =>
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

            // Destinazione is optional jsonb here, whereas PneumaticoSmontato stores Destinazione
            // as required text. The two tables can't be compared on it directly in SQL.
            b.Property<Maybe<DestinazionePneumaticoSmontato>>("Destinazione")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<string>>("Dot")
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

            // NomeMarca copies the brand name next to IdMarca, with no foreign key between them.
            // Renaming a MarcaPneumatico does not update the names stored here.
            b.Property<string>("NomeMarca")
                .IsRequired()
                .HasMaxLength(50)
                .HasColumnType("character varying(50)");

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

        // PneumaticoInUso is a mounted tyre: Posizione is required text, and IdLavoro optionally
        // links it to a job through jsonb.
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
                .HasMaxLength(50)
                .HasColumnType("character varying(50)");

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

        // PneumaticoSmontato is a removed tyre with a required text destination and position, an
        // optional job link and the usual tyre data.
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
                .HasMaxLength(50)
                .HasColumnType("character varying(50)");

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

        // PneumaticoVenduto is a sold tyre. Unlike the other tyre tables, IdLavoro is a required
        // uuid column here, so every row names a job, though no foreign key enforces it.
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
                .HasMaxLength(50)
                .HasColumnType("character varying(50)");

            b.Property<Guid?>("SchedaDiLavoroId")
                .HasColumnType("uuid");

            b.HasKey("Id");

            b.HasIndex("SchedaDiLavoroId");

            b.ToTable("PneumaticiVenduti");

            b.HasComment("AutomaticEagerLoading");
        });

        // ProblemaRilevato records a problem raised during a check: the descriptions are a jsonb
        // list, and the source check id is optional jsonb.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ProblemaRilevato", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            b.Property<Maybe<string>>("DescrizionePosizioneControllo")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<string>("DescrizioneTipologiaControllo")
                .IsRequired()
                .HasColumnType("text");

            // The problem descriptions are one NOT NULL jsonb list, so a row with no descriptions
            // still stores an empty list.
            b.Property<ImmutableList<DescrizioneProblemaRilevato>>("DescrizioniProblemiRilevati")
                .IsRequired()
                .HasColumnType("jsonb");

            b.Property<Maybe<Identity>>("IdControlloMasterCheck")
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

            b.HasKey("Id");

            b.HasIndex("SchedaDiLavoroId");

            b.ToTable("ProblemiRilevati");

            b.HasComment("AutomaticEagerLoading");
        });

        // ClienteView maps to a database view, not a table. EF migrations don't create, alter or
        // drop views for ToView entities, so ViewClienti must already exist with these column
        // names or queries fail at run time.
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

            // The view column keeps the varchar(3) shape of Clienti.Tipo. The declared length is
            // only model metadata for a view and does not limit anything.
            b.Property<string>("Tipo")
                .IsRequired()
                .HasMaxLength(3)
                .HasColumnType("character varying(3)")
                .HasColumnName("Tipo");

            b.HasKey("Id");

            b.ToView("ViewClienti");
        });

        // LavoroAddizionaleView adds the resolved names of the assigned addetto and ponte as
        // required text next to the raw jsonb ids.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.LavoroAddizionaleView", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            // AddettoAssegnato is marked required, so EF materialises it as a non-null string. The
            // view must return a value here even when IdAddettoAssegnato is empty.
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
                .HasMaxLength(50)
                .HasColumnType("character varying(50)");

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

        // This view has the same column set as LavoroAddizionaleView, for jobs added by the
        // technician.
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
                .HasMaxLength(50)
                .HasColumnType("character varying(50)");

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

        // LavoroView extends the job view with the ERP category, article code and ERP row number,
        // in the same jsonb shapes as the Lavori table.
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
                .HasMaxLength(50)
                .HasColumnType("character varying(50)");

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

        // This view lists the checks of each template, with TemplateId as a plain uuid column.
        // Because Id is the key, the view must return each check id only once, or EF's identity
        // resolution merges rows.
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
                .HasMaxLength(50)
                .HasColumnType("character varying(50)");

            b.Property<string>("Stato")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Stato");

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

            b.Property<Maybe<ModelloValoreControlloMasterCheck>>("Valore")
                .IsRequired()
                .HasColumnType("jsonb");

            b.HasKey("Id");

            b.ToView("ViewModelliControlloTemplateMasterCheck");
        });

        // ModelloServizioView adds the template id and the template's centro id as required uuid
        // columns to the ModelloServizio fields.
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
                .HasMaxLength(50)
                .HasColumnType("character varying(50)");

            b.Property<Maybe<Importo>>("PrezzoUnitario")
                .IsRequired()
                .HasColumnType("jsonb");

            b.HasKey("Id");

            b.ToView("ViewModelliServizi");
        });

        // SchedaDiLavoroView is the list read model for schede. Properties without IsRequired,
        // such as CognomeAddettoAssegnato, Targa or PonteAssegnato, are nullable, so readers must
        // handle null for them.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.SchedaDiLavoroView", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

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

            // The appointment date and time come out as separate nullable date and time columns,
            // while the full appointment stays available as jsonb in Appuntamento.
            b.Property<LocalDate?>("DataAppuntamento")
                .HasColumnType("date");

            // A nullable timestamp without time zone, read as LocalDateTime, so no zone or offset
            // is involved in comparisons on this column.
            b.Property<LocalDateTime?>("DataTermine")
                .HasColumnType("timestamp");

            b.Property<string>("DenominazioneCliente")
                .IsRequired()
                .HasColumnType("text");

            b.Property<string>("DescrizioneLavori")
                .IsRequired()
                .HasColumnType("text");

            b.Property<string>("DescrizioneVeicolo")
                .IsRequired()
                .HasColumnType("text");

            // The job descriptions come both as one text value and as a jsonb array of strings.
            // The second is materialised as IEnumerable<string>.
            b.Property<IEnumerable<string>>("DescrizioniLavori")
                .IsRequired()
                .HasColumnType("jsonb");

            // These nullable uuid columns let the view report a scheda with no assigned addetto or
            // ponte as null, unlike the jsonb Maybe columns used in the tables.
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

            b.Property<string>("NomeAddettoAssegnato")
                .HasColumnType("text");

            b.Property<Maybe<Note>>("NoteCliente")
                .IsRequired()
                .HasColumnType("jsonb");

            // The job and problem counts are plain integers. Nothing in this schema requires the
            // handled and to-handle counts to add up to NumeroProblemiRilevati.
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

        // VeicoloView pairs each vehicle with the cliente, driver and fleet-manager names as
        // required text. The view must return non-null values for all three.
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

        // The relationships come after every entity is declared so that both ends exist. HasOne
        // with a null navigation means the check has no reference back to its MasterCheck.
        // IsRequired with a non-null MasterCheckId makes the foreign key mandatory, and Cascade
        // deletes a MasterCheck's checks with it, both in PostgreSQL and for entities EF is
        // tracking.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
        {
            b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                .WithMany("Controlli")
                .HasForeignKey("MasterCheckId")
                .OnDelete(DeleteBehavior.Cascade)
                .IsRequired();
        });

        // No IsRequired and a nullable SchedaDiLavoroId make this link optional. Cascade still
        // applies: deleting a SchedaDiLavoro deletes the Lavori rows that point at it, while rows
        // with a null key are left alone.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
        {
            b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                .WithMany("Lavori")
                .HasForeignKey("SchedaDiLavoroId")
                .OnDelete(DeleteBehavior.Cascade);
        });

        // This is the same optional cascading link, exposed on SchedaDiLavoro as
        // LavoriAddizionali.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAddizionale", b =>
        {
            b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                .WithMany("LavoriAddizionali")
                .HasForeignKey("SchedaDiLavoroId")
                .OnDelete(DeleteBehavior.Cascade);
        });

        // This is the same optional cascading link, exposed as LavoriAggiuntiDalTecnico.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAggiuntoDalTecnico", b =>
        {
            b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                .WithMany("LavoriAggiuntiDalTecnico")
                .HasForeignKey("SchedaDiLavoroId")
                .OnDelete(DeleteBehavior.Cascade);
        });

        // Each of the four tyre tables gets its own optional cascading link to SchedaDiLavoro.
        // Deleting a scheda removes its tyres in every state.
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

        // Detected problems cascade with their scheda as well. LavoriAddizionali rows that point
        // at them through IdProblemaRilevato are not affected, because that column has no
        // relationship.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ProblemaRilevato", b =>
        {
            b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                .WithMany("ProblemiRilevati")
                .HasForeignKey("SchedaDiLavoroId")
                .OnDelete(DeleteBehavior.Cascade);
        });

        // Navigation configures the Controlli collection that WithMany created above, so this
        // block has to stay after the relationship block that defines it.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
        {
            b.Navigation("Controlli");
        });

        // These are the eight collection navigations created by the WithMany calls above, one per
        // child table. They must come after those relationships, and each name must match the
        // collection on SchedaDiLavoro.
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
