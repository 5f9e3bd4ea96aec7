/*
 * Converts a boolean setting on master-check control templates from a negative form to a positive
 * one, and adds the same positive flag to recorded controls, as an Entity Framework Core migration
 * for PostgreSQL. Up adds MostraPulsantiSiNo to ModelliControlloMasterCheck and fills it with the
 * negation of NonMostrarePulsantiSiNo through raw SQL. It then drops the old column and adds
 * MostraPulsantiSiNo to ControlliMasterCheck. The three template steps must keep that order,
 * because the SQL reads both columns. Down drops both new columns and recreates the old one with
 * false in every row, while BuildTargetModel describes every entity, column type, index and
 * relationship of the context as they stand once Up has run.
 */
using System;
using System.Collections.Generic;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using NodaTime;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// EF Core ties this migration to the context type named here and places it among the others by
    /// the id string in the Migration attribute. That id is what the migrations history table
    /// stores once Up has been applied, so changing it would make an applied database treat the
    /// migration as pending.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20201030165903_s57")]
    public class s57 : Migration
    {
        /// <summary>
        /// Applies the change in steps: add the positive flag to templates, copy the inverted old
        /// values into it, drop the inverted flag, and add the positive flag to recorded checks. The drop and
        /// the add on ModelliControlloMasterCheck use different column names, so their order does
        /// not cause a name clash.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is NOT NULL, so a default is needed to fill the rows that already exist.
            // The value is then set from the old flag before that column is dropped.
            migrationBuilder.AddColumn<bool>(
                name: "MostraPulsantiSiNo",
                table: "ModelliControlloMasterCheck",
                nullable: false,
                defaultValue: false);

            // Each template keeps its behaviour: the new flag is the inverse of the old one.
            migrationBuilder.Sql(
                "UPDATE \"ModelliControlloMasterCheck\" SET \"MostraPulsantiSiNo\" = NOT \"NonMostrarePulsantiSiNo\";");

            // The old column can go only after the UPDATE has read it. With these two steps
            // swapped, the SQL would refer to a column that no longer exists and fail.
            migrationBuilder.DropColumn(
                name: "NonMostrarePulsantiSiNo",
                table: "ModelliControlloMasterCheck");

            // This statement reads nothing from the templates, so every row already in
            // ControlliMasterCheck gets false from the default. That holds even where a template
            // row was set to true by the UPDATE above.
            migrationBuilder.AddColumn<bool>(
                name: "MostraPulsantiSiNo",
                table: "ControlliMasterCheck",
                nullable: false,
                defaultValue: false);
        }

        /// <summary>
        /// Reverses Up. The new flag is removed from both tables before the old column is
        /// recreated. Values are not converted back by Down, so a round trip of Up and
        /// then Down leaves every template with NonMostrarePulsantiSiNo = false.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Worked example: a template with NonMostrarePulsantiSiNo = true before Up holds
            // MostraPulsantiSiNo = false after it. This drop discards that false, and the column
            // re-added below comes back as false, not true.
            migrationBuilder.DropColumn(
                name: "MostraPulsantiSiNo",
                table: "ModelliControlloMasterCheck");

            // Removes the column Up added to recorded controls. It had no counterpart before Up,
            // so nothing from it is carried into the restored schema.
            migrationBuilder.DropColumn(
                name: "MostraPulsantiSiNo",
                table: "ControlliMasterCheck");

            // The store type "boolean" is given outright here, while the AddColumn calls in Up
            // leave it to the provider's mapping for bool. The false default fills every row
            // already in the table, since the column is NOT NULL.
            migrationBuilder.AddColumn<bool>(
                name: "NonMostrarePulsantiSiNo",
                table: "ModelliControlloMasterCheck",
                type: "boolean",
                nullable: false,
                defaultValue: false);
        }

        /// <summary>
        /// Lists every entity of the context with its table, columns, keys, indexes and
        /// relationships as they are after Up, and makes no database change of its own. Entities
        /// are named by string instead of by CLR type, while property types such as UserInfo or
        /// Maybe&lt;T&gt; are referenced directly.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // IdentityByDefaultColumn selects PostgreSQL identity columns for generated integer
            // keys, but every key in this model is a uuid. MaxIdentifierLength 63 matches
            // PostgreSQL's identifier limit, and EF Core uses it to shorten the index and
            // constraint names it builds. The ProductVersion annotation records the EF Core
            // version string the model was built with.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Column layout shared by every type under Aggregates here: a uuid Id as the key,
            // CreatedBy, CreationDate, LastModifiedBy and LastModifiedDate, a Deleted flag with
            // DeletedBy and DeletedDate, and a Version concurrency token. Only the remaining
            // columns change from one aggregate to the next.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
                {
                    // The column name is given explicitly here, as it is for many other columns.
                    // Properties without HasColumnName take their column name from the property
                    // name by convention.
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // The varchar(50) type and HasMaxLength(50) agree, so PostgreSQL rejects a
                    // 51-character surname on insert. IsRequired makes the column NOT NULL: an
                    // empty string is accepted, but null is not.
                    b.Property<string>("Cognome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // UserInfo is stored whole as one jsonb document per row instead of being
                    // split into columns. The context therefore has to convert between UserInfo
                    // and JSON in both directions.
                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // NodaTime's ZonedDateTime maps to timestamp with time zone. PostgreSQL keeps
                    // that type as an instant, so the original zone of the value is not stored in
                    // the column.
                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    // Deleted is a NOT NULL boolean that sits beside DeletedBy and DeletedDate;
                    // this model declares no index on it for any entity.
                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    // Each Maybe column in this model is marked IsRequired and stored as jsonb, so
                    // the column is NOT NULL. An absent user or date has to be written as some
                    // non-null JSON value, never as SQL NULL.
                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // DeletedDate holds a ZonedDateTime like CreationDate, but wrapped in Maybe it
                    // goes to jsonb instead of timestamp with time zone. PostgreSQL date functions
                    // and range comparisons therefore cannot be applied to it directly.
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

                    // Ruolo and Stato hold exactly one character at most. PostgreSQL rejects
                    // longer values, so every code the domain writes into these columns must fit
                    // in one character.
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

                    // numeric(20,0) holds whole numbers of up to 20 digits, enough for the whole
                    // unsigned 64-bit range: its largest value, 18446744073709551615, has 20
                    // digits. As a concurrency token, Version is added to the WHERE clause of EF
                    // Core updates and deletes. If another writer changed it first, zero rows
                    // match and EF Core raises DbUpdateConcurrencyException.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    // Id alone is the primary key, and nothing else on Addetti is declared unique
                    // or indexed.
                    b.HasKey("Id");

                    b.ToTable("Addetti");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // CodiceCentro is unbounded text, unlike the fixed-length code columns on
                    // Addetti.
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

                    // Recapito is required and not wrapped in Maybe, so every centre row must
                    // carry a contact document.
                    b.Property<Recapito>("Recapito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // Neither index on Centri is unique, so the database lets two centres share a
                    // CodiceCentro. The indexes only serve lookups by code or by property.
                    b.HasIndex("CodiceCentro");

                    b.HasIndex("IdProprieta");

                    b.ToTable("Centri");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // AccettazionePrivacy, AnagraficaB2B and AnagraficaB2C are separate optional
                    // jsonb columns. Nothing in this model links the two registry columns to Tipo.
                    b.Property<Maybe<InformativaPrivacy>>("AccettazionePrivacy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaClienteB2B>>("AnagraficaB2B")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaClienteB2C>>("AnagraficaB2C")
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

                    b.Property<Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Tipo is capped at three characters, the same limit as TipoCliente on
                    // Veicoli.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("character varying(3)")
                        .HasMaxLength(3);

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // GIN indexes on jsonb serve PostgreSQL's JSON operators, such as containment
                    // (@>), so a search for a value inside CodiceCrm or CodiceErp can use them.
                    // Plain equality on the whole document is not an operator the default jsonb
                    // GIN index supports.
                    b.HasIndex("CodiceCrm")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("IdProprieta");

                    b.ToTable("Clienti");
                });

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

                    // NumeroGiorniFuturi and NumeroGiorniPassati are 32-bit integers with no check
                    // constraint here, so the database itself accepts zero or negative day counts.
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

            // Tyre brands carry neither IdCentro nor IdProprieta, unlike most aggregates in this
            // model.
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

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // The three control sections are required jsonb documents on the master check
                    // itself. The individual controls are rows in ControlliMasterCheck, linked
                    // back by MasterCheckId in the relationship at the end of the model.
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

                    // IdSchedaDiLavoro is a plain required uuid, and this model declares neither a
                    // relationship nor an index for it.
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

                    b.ToTable("MasterCheck");
                });

            // This is the table Up alters: the snapshot lists MostraPulsantiSiNo and no longer
            // lists NonMostrarePulsantiSiNo.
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

                    // EsitoNegativo and Valore use the same CLR types as ModelloEsitoNegativo and
                    // ModelloValore on ControlloMasterCheck.
                    b.Property<Maybe<EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdCentro is a Maybe<Identity> in jsonb here, so it can be empty. Addetti,
                    // Ponti and several other tables keep IdCentro as a non-null uuid column.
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

                    // This is the column Up creates. After Up, each template holds the inverse of
                    // its old flag: for example, NonMostrarePulsantiSiNo = false becomes
                    // MostraPulsantiSiNo = true.
                    b.Property<bool>("MostraPulsantiSiNo")
                        .HasColumnType("boolean");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    b.Property<bool>("NonModificabile")
                        .HasColumnType("boolean");

                    // Stato and Tipo are unbounded text on this table, while Stato is varchar(1)
                    // on Addetti and Ponti, and Tipo on ControlliMasterCheck is varchar(2).
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("text");

                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("text");

                    b.Property<Maybe<ModelloValoreControlloMasterCheck>>("Valore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliControlloMasterCheck");
                });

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

                    // numeric without precision or scale stores decimals exactly, without rounding
                    // them to a fixed number of places. Lavoro keeps its own PrezzoUnitario as a
                    // Maybe<Importo> in jsonb instead.
                    b.Property<decimal>("PrezzoUnitario")
                        .HasColumnName("PrezzoUnitario")
                        .HasColumnType("numeric");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliServizio");
                });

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

                    // Servizi keeps the whole collection of identities in one jsonb column, so
                    // adding or removing a single service rewrites the document. This model
                    // declares no relationship between those entries and any table.
                    b.Property<IReadOnlyCollection<Identity>>("Servizi")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("PacchettiServizi");
                });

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

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // CodiceProprieta, PartitaIva and RagioneSociale are required text columns
                    // with no length limit and no index in this model.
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

                    // DataTermine is a LocalDateTime, which carries no zone or offset, unlike the
                    // ZonedDateTime audit dates. Wrapped in Maybe, it is kept in jsonb.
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

                    b.Property<Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<Guid>("IdCliente")
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid");

                    // IdTemplateMasterCheck and IdVeicolo are optional jsonb values, while
                    // IdCentro and IdCliente are required uuid columns.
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

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("text");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.HasIndex("CodiceCrm")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    // Only IdCentro and IdCliente get ordinary indexes. The references kept in
                    // jsonb have none, apart from the GIN indexes on CodiceCrm and CodiceErp.
                    b.HasIndex("IdCentro");

                    b.HasIndex("IdCliente");

                    b.ToTable("SchedeDiLavoro");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnName("Codice")
                        .HasColumnType("text");

                    // Controlli is a whole collection stored in one jsonb column, unlike
                    // MasterCheck, whose controls are separate rows. Up has no statement on
                    // TemplateMasterCheck, so any flag held inside these documents stays as it
                    // was.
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

                    // Modelli is likewise a single jsonb document holding the whole collection,
                    // with no table of its own.
                    b.Property<IReadOnlyCollection<ModelloServizioTemplateModelliServizi>>("Modelli")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("TemplateModelliServizi");
                });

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

                    b.Property<string>("Denominazione")
                        .IsRequired()
                        .HasColumnType("character varying(128)")
                        .HasMaxLength(128);

                    b.Property<string>("Email")
                        .IsRequired()
                        .HasColumnName("Email")
                        .HasColumnType("text");

                    // IdCentro and IdProprieta are both optional jsonb values, and this model
                    // requires neither of them to be set.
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

                    // UltimoAccesso is a LocalDateTime with no zone, stored in jsonb through
                    // Maybe, unlike the ZonedDateTime audit columns.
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

                    // The unique index makes inserting a second row with the same Username fail
                    // with a unique violation. The index has no filter, so a row flagged Deleted
                    // still holds its username, and plain text comparison under the default
                    // collation is case-sensitive.
                    b.HasIndex("Username")
                        .IsUnique();

                    b.ToTable("UtentiApi");
                });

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

                    // TipoCliente allows three characters, matching Tipo on Clienti.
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

                    // None of these indexes is unique, so the database allows two vehicles with
                    // the same Targa; the index only speeds lookups by plate.
                    b.HasIndex("Targa");

                    b.ToTable("Veicoli");
                });

            // This type lives under Entities rather than Aggregates and has no audit, Deleted or
            // Version columns. Changes to its rows therefore get no optimistic-concurrency check
            // of their own.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Maybe<EsitoControlloMasterCheck>>("Esito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // MasterCheckId is the foreign key configured at the end of the model, and its
                    // index serves loading all the controls of one master check.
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

                    // Obbligatorio, MostraNonVerificabile and MostraPulsantiSiNo are NOT NULL
                    // booleans, so every control row holds a definite value for each.
                    b.Property<bool>("MostraPulsantiSiNo")
                        .HasColumnType("boolean");

                    b.Property<bool>("Obbligatorio")
                        .HasColumnType("boolean");

                    // Ordine has no unique index per master check, so two controls of the same
                    // master check may share a position.
                    b.Property<int>("Ordine")
                        .HasColumnType("integer");

                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    // Tipo is limited to two characters here, while Tipo on
                    // ModelliControlloMasterCheck is unbounded text. A type code longer than two
                    // characters cannot be stored on a control.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("character varying(2)")
                        .HasMaxLength(2);

                    b.HasKey("Id");

                    b.HasIndex("MasterCheckId");

                    b.ToTable("ControlliMasterCheck");
                });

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

                    // Price and quantity are optional jsonb values, so a work line can be stored
                    // without either.
                    b.Property<Maybe<Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // SchedaDiLavoroId is the foreign key to SchedeDiLavoro configured at the end
                    // of the model, and it is indexed further down in this block.
                    b.Property<Guid>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.HasIndex("CodiceEsterno")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("Lavori");
                });

            // The null navigation means ControlloMasterCheck has no property pointing back to its
            // MasterCheck. The parent reaches its children through its Controlli collection.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    // Cascade means a real DELETE of a MasterCheck row also removes its
                    // ControlliMasterCheck rows, while setting Deleted to true removes nothing.
                    // IsRequired keeps MasterCheckId NOT NULL, so a control cannot exist without a
                    // parent.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                        .WithMany("Controlli")
                        .HasForeignKey("MasterCheckId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    // Same rule for work lines: deleting a SchedaDiLavoro row removes its Lavori
                    // rows, and SchedaDiLavoroId must always point to an existing work sheet.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("Lavori")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
        }

    }
}
