/*
 * Adds a required boolean column NonMostrarePulsantiSiNo to the ModelliControlloMasterCheck table,
 * and removes it again on rollback, as one step in the EF Core migration chain for
 * CentroServiziDbContext on PostgreSQL. Up and Down are the only methods that issue SQL: EF Core
 * calls Up when it applies this migration and Down when it reverts it, so the two must stay exact
 * inverses. BuildTargetModel runs no SQL; it rebuilds, entity by entity, the whole model the
 * database should match once Up has run. Each aggregate there shares one shape: a uuid key, audit
 * fields, soft-delete fields, jsonb value objects and a numeric Version concurrency token. The two
 * child entities at the end carry none of those and hang off their parents through cascading
 * foreign keys.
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
using NodaTime;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to CentroServiziDbContext, so EF Core lists and
    /// applies it only for that context. The Migration id is the key written to the migrations
    /// history table, and ids are applied in ordinal sort order. Changing the id makes EF treat
    /// this step as never applied and run Up again, which would then fail because the column
    /// already exists.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20201030164218_s56")]
    public class AddNonMostrarePulsantiSiNoToModelliControlloMasterCheck : Migration
    {
        /// <summary>
        /// Applies the schema change; EF Core calls it once per database and then records the
        /// migration id, so a second run does not happen through the normal migrate path.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is NOT NULL, so existing rows need a value. The default of false fills
            // every row already in the table, and PostgreSQL keeps that DEFAULT on the column, so
            // an INSERT that omits the column also stores false. Without the default, adding a NOT
            // NULL column to a non-empty table would be rejected. The table and column names must
            // match the Down step and the ModelloControlloMasterCheck block in BuildTargetModel.
            migrationBuilder.AddColumn<bool>(
                name: "NonMostrarePulsantiSiNo",
                table: "ModelliControlloMasterCheck",
                nullable: false,
                defaultValue: false);
        }

        /// <summary>
        /// Reverts Up by dropping the column, and every value stored in it is lost. Running Up
        /// again afterwards does not bring those values back: each row is reset to the default,
        /// false.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Names the same table and column as the AddColumn call in Up. If only one side is
            // renamed, rolling back either fails or drops the wrong column.
            migrationBuilder.DropColumn(
                name: "NonMostrarePulsantiSiNo",
                table: "ModelliControlloMasterCheck");
        }

        /// <summary>
        /// Describes the full model as it stands after Up, and EF Core tooling reads it as this
        /// migration's target schema. Editing the entity blocks here changes no database. It only
        /// changes what EF believes this step produced, so the blocks must stay in line with what
        /// Up and Down actually do.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // IdentityByDefaultColumn tells Npgsql to use GENERATED BY DEFAULT AS IDENTITY for
            // generated integer keys. Every key below is a uuid, so no column here takes it.
            // ProductVersion records the EF Core version that built this model.
            // MaxIdentifierLength 63 matches PostgreSQL's identifier limit, so EF shortens
            // generated names such as index names to at most 63 characters instead of letting the
            // server truncate them.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Maps the Addetto aggregate to the Addetti table. Properties without HasColumnName
            // still map to a column of the same name by convention, so the explicit HasColumnName
            // calls here and below do not rename anything. The audit pair
            // CreatedBy/LastModifiedBy, the dates, the soft-delete trio and Version recur in every
            // aggregate block with the same types.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
                {
                    // The primary key column, declared as key at the HasKey call. PostgreSQL's
                    // native uuid type stores it in 16 bytes rather than as text.
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // HasColumnType and HasMaxLength agree at 50. PostgreSQL rejects a
                    // 51-character value with an error rather than truncating it. IsRequired only
                    // forbids NULL; an empty string is still accepted by the column.
                    b.Property<string>("Cognome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // The whole UserInfo value object is serialised into one jsonb document, so
                    // its inner fields have no separate columns and no database-level constraints.
                    // IsRequired makes the column NOT NULL.
                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // timestamp with time zone stores an instant normalised to UTC. The original
                    // zone of the ZonedDateTime is not kept by the column itself, so a value read
                    // back can carry a different zone than the one written, while naming the same
                    // instant.
                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    // Soft-delete flag kept as a plain boolean column, so filtering on it needs no
                    // JSON access. Setting it leaves the row in the table; only a real DELETE
                    // removes it.
                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    // A Maybe wrapper marked IsRequired gives a NOT NULL column, so an absent
                    // value has to be written as JSON content rather than SQL NULL. A query
                    // testing IS NULL on this column, or on any other required Maybe column below,
                    // never matches a row.
                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Unlike CreationDate, this date lives in jsonb. PostgreSQL does not order or
                    // compare it as a timestamp, so a filter or sort on deletion date works on
                    // JSON content, not on a timestamp type.
                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Plain uuid reference to a centre. The model configures no relationship for
                    // it, so the database enforces no foreign key and accepts an id that matches
                    // no Centri row. It declares no index on it either, unlike
                    // SchedeDiLavoro.IdCentro.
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

                    // A single-character code column. A value of two or more characters is
                    // rejected by PostgreSQL, and the column gives no list of allowed letters.
                    b.Property<string>("Ruolo")
                        .IsRequired()
                        .HasColumnType("character varying(1)")
                        .HasMaxLength(1)
                        .HasColumnName("Ruolo");

                    // Same one-character limit as Ruolo. The Stato columns in some later tables
                    // use unbounded text instead, so the limits differ from table to table.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("character varying(1)")
                        .HasMaxLength(1)
                        .HasColumnName("Stato");

                    // Optimistic concurrency token. On UPDATE or DELETE, EF adds the Version value
                    // it originally read to the WHERE clause. If another writer has changed it,
                    // zero rows match and EF throws DbUpdateConcurrencyException. EF does not
                    // change this value by itself, so detection only works if each save writes a
                    // new Version. numeric(20,0) holds up to 20 integer digits with no fraction:
                    // 18446744073709551615 fits, a 21-digit value does not.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    // Declares the primary key. PostgreSQL backs it with a unique index, so
                    // duplicate or NULL ids are rejected.
                    b.HasKey("Id");

                    b.ToTable("Addetti");
                });

            // Maps Centro to Centri, the table that IdCentro columns elsewhere hold ids for,
            // though none of them has a declared foreign key to it.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // Required text with no length limit and, below, only a non-unique index, so
                    // two centres may share the same code.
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

                    // Recapito is not wrapped in Maybe, so every row must carry a contact
                    // document; there is no absent form for it in this column.
                    b.Property<Recapito>("Recapito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // Plain B-tree index that speeds lookups by code. It does not prevent
                    // duplicates.
                    b.HasIndex("CodiceCentro");

                    // Indexes the owner reference used to list centres per Proprieta. As with
                    // IdCentro elsewhere, no foreign key backs it.
                    b.HasIndex("IdProprieta");

                    b.ToTable("Centri");
                });

            // Maps Cliente to Clienti. Both the B2B and B2C registry documents are optional jsonb
            // columns beside the three-character Tipo. The schema itself does not tie which
            // document must be present to the Tipo value.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // Privacy acceptance kept as one optional JSON document per client, absent
                    // case encoded in the JSON as with the other required Maybe columns.
                    b.Property<Maybe<InformativaPrivacy>>("AccettazionePrivacy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaClienteB2B>>("AnagraficaB2B")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaClienteB2C>>("AnagraficaB2C")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // External CRM and ERP codes are stored as optional JSON documents and each
                    // gets a GIN index further down, so they can be searched by content.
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
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Limited to three characters. Veicoli.TipoCliente uses the same varchar(3)
                    // width.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("character varying(3)")
                        .HasMaxLength(3)
                        .HasColumnName("Tipo");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // The annotation makes EF create the index with USING gin. A GIN index on
                    // jsonb serves containment (@>) and key-existence operators, not plain
                    // equality on the whole value, so a query must use those operators for the
                    // index to help.
                    b.HasIndex("CodiceCrm")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    // B-tree index on the owner id, so listing clients of one Proprieta need not
                    // scan the table. No foreign key is declared.
                    b.HasIndex("IdProprieta");

                    b.ToTable("Clienti");
                });

            // Maps ConfigurazioneCentro to ConfigurazioniCentro. The centre reference is a plain
            // uuid with no index and no declared uniqueness, so the schema allows several
            // configuration rows for one centre.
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

                    // 32-bit signed integer, range -2147483648 to 2147483647. No check constraint
                    // is declared, so negative counts are accepted by the database.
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

            // Maps MarcaPneumatico to MarchePneumatici. Unlike most aggregates it has no IdCentro
            // or IdProprieta column, so every row is visible to any query on the table regardless
            // of centre.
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

                    // A 50-character limit and no unique index, so two brands with the same name
                    // can coexist.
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

            // Maps MasterCheck to its table. The brake, lamp and tyre sections are each one
            // required jsonb document, while the individual checks are rows in
            // ControlliMasterCheck, linked by the cascading foreign key declared at the end.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // Required non-Maybe document, so every master check row must carry brake data
                    // in some JSON form. The same holds for the lamp and tyre columns that follow.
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

                    // Plain uuid link to a work sheet. No foreign key and no index are declared,
                    // so finding the master check of one SchedaDiLavoro scans the table.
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

            // Maps ModelloControlloMasterCheck to ModelliControlloMasterCheck, the table that Up
            // alters. The block includes NonMostrarePulsantiSiNo, so this model already contains
            // the column Up adds.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // Required text code with no length limit and no index, so codes are neither
                    // capped nor forced unique by the database.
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

                    // Optional negative-outcome settings held as JSON. ControlliMasterCheck has a
                    // ModelloEsitoNegativo column of the same type.
                    b.Property<Maybe<EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Here the centre reference is an optional jsonb Identity rather than a uuid
                    // column, so a model may belong to no centre. Filtering by centre means
                    // reading JSON, and no index is declared on it.
                    b.Property<Maybe<Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Per-model boolean. ControlliMasterCheck also has a MostraNonVerificabile
                    // column, but it has no NonMostrarePulsantiSiNo column, so Up adds the new
                    // flag to this table only.
                    b.Property<bool>("MostraNonVerificabile")
                        .HasColumnType("boolean");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    b.Property<bool>("NonModificabile")
                        .HasColumnType("boolean");

                    // The column created by Up. A C# bool maps to a NOT NULL boolean, which agrees
                    // with nullable: false in AddColumn. If the name here drifts from the one in
                    // Up, EF's next model comparison sees a column that does not exist in the
                    // database.
                    b.Property<bool>("NonMostrarePulsantiSiNo")
                        .HasColumnType("boolean");

                    // Stato and Tipo are unbounded text here, while other tables cap similar code
                    // columns at one to three characters.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Stato");

                    // 250-character limit, the same width as ControlliMasterCheck.Testo.
                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Tipo");

                    // Optional value template as JSON. ControlliMasterCheck.ModelloValore has the
                    // same type.
                    b.Property<Maybe<ModelloValoreControlloMasterCheck>>("Valore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliControlloMasterCheck");
                });

            // Maps ModelloServizio to ModelliServizio. Like ModelloControlloMasterCheck, it has a
            // text Codice and an optional jsonb IdCentro rather than a uuid column.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloServizio", b =>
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

                    // numeric with no precision or scale stores the decimal exactly, without
                    // rounding to a fixed number of places. Lavori.PrezzoUnitario, by contrast, is
                    // a jsonb Importo, so the two prices are stored in different forms.
                    b.Property<decimal>("PrezzoUnitario")
                        .HasColumnType("numeric")
                        .HasColumnName("PrezzoUnitario");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliServizio");
                });

            // Maps PacchettoServizi to PacchettiServizi. A package's services are a list inside
            // one column, not rows in a join table.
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

                    // The whole collection of service ids is serialised into one jsonb value. No
                    // foreign key checks the ids against ModelliServizio, so the list can name a
                    // service with no matching row. An empty collection is still a non-null JSON
                    // value, which satisfies IsRequired.
                    b.Property<System.Collections.Generic.IReadOnlyCollection<Identity>>("Servizi")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("PacchettiServizi");
                });

            // Maps Ponte to Ponti, with a uuid centre reference that has no foreign key and no
            // index, and a one-character Stato.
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

            // Maps Proprieta to a table of the same name. CodiceProprieta, PartitaIva and
            // RagioneSociale are required text columns with no index, so the database does not
            // stop two rows sharing any of them.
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

            // Maps SchedaDiLavoro to SchedeDiLavoro. Its Lavori are child rows tied to it by the
            // cascading foreign key at the end, while appointment, analysis and notes stay as
            // optional jsonb documents on the row itself.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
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

                    // A NodaTime LocalDateTime has no zone or offset, so this deadline is a
                    // wall-clock value. Kept in jsonb, it is neither converted nor compared as a
                    // timestamp by PostgreSQL.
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

                    // Centre and client ids are uuids with B-tree indexes declared further down,
                    // but no foreign keys, so the database accepts ids with no matching Centri or
                    // Clienti row.
                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Guid>("IdCliente")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCliente");

                    // Optional template reference in jsonb. No index is declared, so finding the
                    // work sheets that use a template reads JSON in each row.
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

                    // Unbounded text status with no check constraint, so the database accepts any
                    // string here.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Stato");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // GIN indexes on the CRM and ERP codes, usable with jsonb containment queries,
                    // as on Clienti and Veicoli.
                    b.HasIndex("CodiceCrm")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    // B-tree indexes for listing work sheets per centre and per client.
                    b.HasIndex("IdCentro");

                    b.HasIndex("IdCliente");

                    b.ToTable("SchedeDiLavoro");
                });

            // Maps TemplateMasterCheck to its table. Its checks are a jsonb collection of
            // ModelloControlloTemplateMasterCheck, not rows of ModelliControlloMasterCheck, so the
            // column added by Up does not change any JSON already stored here.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

                    // The full ordered set of check templates sits in one required jsonb value and
                    // is read and written as a whole with the row.
                    b.Property<System.Collections.Generic.IReadOnlyCollection<ModelloControlloTemplateMasterCheck>>("Controlli")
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

            // Maps TemplateModelliServizi to its table. The service models it groups are one jsonb
            // collection, and IdCentro is a plain uuid with no index or foreign key.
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

                    b.Property<System.Collections.Generic.IReadOnlyCollection<ModelloServizioTemplateModelliServizi>>("Modelli")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("TemplateModelliServizi");
                });

            // Maps UtenteApi to UtentiApi. Abilitato is a separate boolean from the soft-delete
            // flag, so an account can be disabled without being marked deleted.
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

                    // Required text with no length limit or check, so the database accepts any
                    // culture string.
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

                    b.Property<string>("Denominazione")
                        .IsRequired()
                        .HasColumnType("character varying(128)")
                        .HasMaxLength(128);

                    // Required but not indexed or unique, so two API users may share one email
                    // address.
                    b.Property<string>("Email")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Email");

                    // Both scope references are optional jsonb Identity values, so a user may have
                    // a centre, a Proprieta, both or neither as far as the schema goes.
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

                    // Last access as a zone-less LocalDateTime inside jsonb, absent until set.
                    b.Property<Maybe<LocalDateTime>>("UltimoAccesso")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Required text, made unique by the index declared below.
                    b.Property<string>("Username")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Username");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // A second row with the same Username fails with a unique violation. The index
                    // has no filter, so this applies to rows flagged Deleted as well. text
                    // comparison is case-sensitive by default, so "Admin" and "admin" are both
                    // accepted.
                    b.HasIndex("Username")
                        .IsUnique();

                    b.ToTable("UtentiApi");
                });

            // Maps Veicolo to Veicoli. Client and Proprieta ids are plain indexed uuids, and
            // TipoCliente repeats the three-character width of Clienti.Tipo.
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

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Driver and manager details are optional JSON documents on the vehicle row,
                    // not references to other tables.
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

                    b.Property<Maybe<InformazioniVeicolo>>("Informazioni")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Required text plate. Its index, declared below, is not unique, so two
                    // vehicles can share a plate.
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
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    // B-tree indexes for listing vehicles per client, per Proprieta and by plate.
                    // None of them enforces uniqueness or a foreign key.
                    b.HasIndex("IdCliente");

                    b.HasIndex("IdProprieta");

                    b.HasIndex("Targa");

                    b.ToTable("Veicoli");
                });

            // Maps the ControlloMasterCheck child entity to ControlliMasterCheck. It has no audit
            // fields, no soft-delete flag and no Version token, so EF runs no concurrency check on
            // these rows by themselves.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<Maybe<EsitoControlloMasterCheck>>("Esito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Foreign key column to MasterCheck. The relationship, including its NOT NULL
                    // and cascade rules, is declared in the second block for this entity near the
                    // end.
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

                    // Required flag stored per check row. The template table has no column of this
                    // name.
                    b.Property<bool>("Obbligatorio")
                        .HasColumnType("boolean");

                    // 32-bit ordering value. No unique constraint per master check is declared, so
                    // two checks of one MasterCheck can share the same Ordine.
                    b.Property<int>("Ordine")
                        .HasColumnType("integer");

                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    // Two-character code column. A longer value is rejected by PostgreSQL.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("character varying(2)")
                        .HasMaxLength(2)
                        .HasColumnName("Tipo");

                    b.HasKey("Id");

                    // Index on the foreign key, used when loading a master check's checks and when
                    // a cascading delete looks for child rows.
                    b.HasIndex("MasterCheckId");

                    b.ToTable("ControlliMasterCheck");
                });

            // Maps the Lavoro child entity to Lavori. Price and quantity are optional jsonb
            // documents, so SQL cannot sum or compare them as numbers without extracting them from
            // the JSON first.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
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

                    // Assigned worker and source service model are optional JSON ids, with no
                    // foreign key to Addetti or ModelliServizio.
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

                    b.Property<Maybe<Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Foreign key column to SchedaDiLavoro, configured in the relationship block
                    // at the end.
                    b.Property<Guid>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Tipo");

                    b.HasKey("Id");

                    // GIN index so a work item can be found by external code through jsonb
                    // containment queries.
                    b.HasIndex("CodiceEsterno")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    // Index on the parent id, used for loading a work sheet's items and for
                    // cascading deletes.
                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("Lavori");
                });

            // A second Entity call for the same type. EF merges it with the property block above
            // into one entity type, and relationships are declared only after both ends have been
            // defined.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    // The dependent side has no navigation, hence null. MasterCheck reaches its
                    // rows through Controlli. IsRequired keeps MasterCheckId NOT NULL, so a check
                    // cannot exist without its parent. Cascade means a real DELETE of a
                    // MasterCheck row removes all its checks; setting Deleted on the parent leaves
                    // them in place.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                        .WithMany("Controlli")
                        .HasForeignKey("MasterCheckId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    // Same pattern for work items: SchedaDiLavoro exposes them as Lavori. A
                    // required SchedaDiLavoroId and a cascading delete mean removing a work sheet
                    // row also removes every Lavori row that points to it.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("Lavori")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
        }
    }
}
