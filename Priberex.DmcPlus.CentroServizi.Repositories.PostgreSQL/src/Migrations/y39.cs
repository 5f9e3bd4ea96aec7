/*
 * Creates the TemplateModelliServizi table in PostgreSQL when the database is migrated forward,
 * and drops it with all its rows when migrated back. Up and Down are inverses and touch only that
 * table. BuildTargetModel sends no SQL itself; it rebuilds the whole EF Core model as it stands
 * after this step: every table with its column types and keys, and the one relationship, from
 * Lavori to SchedeDiLavoro. Value objects, optional Maybe values and collections are stored as NOT
 * NULL jsonb documents. Primary keys, audit timestamps, flags and the Version concurrency token
 * use native column types.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using NodaTime;
using Priberex.DddInfrastructure.Core;
using Microsoft.EntityFrameworkCore.Metadata;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// Binds the migration to CentroServiziDbContext so migrations for that context find it. The
    /// Migration id is the key EF Core writes to __EFMigrationsHistory once Up succeeds. Migrations
    /// run in ascending order of that id, so renaming it makes EF Core treat this step as not yet
    /// applied.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20200818164655_y39")]
    public class y39 : Migration
    {
        /// <summary>
        /// Runs when the database is moved forward past this migration. It adds only
        /// TemplateModelliServizi and neither creates nor alters any other table in
        /// BuildTargetModel. CREATE TABLE fails if a table with this name already exists.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every column here is NOT NULL because nullable is false, including the jsonb ones.
            // An absent Maybe or an empty ModelliServizi collection must therefore be written as a
            // JSON value, not SQL NULL. Columns given no explicit type, such as Id, CreationDate
            // and Version, are left for the provider to resolve. The model below lists them as
            // uuid, timestamp with time zone and numeric(20,0).
            migrationBuilder.CreateTable(
                name: "TemplateModelliServizi",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    CreatedBy = table.Column<UserInfo>(type: "jsonb", nullable: false),
                    CreationDate = table.Column<ZonedDateTime>(nullable: false),
                    Deleted = table.Column<bool>(nullable: false),
                    DeletedBy = table.Column<Maybe<UserInfo>>(type: "jsonb", nullable: false),
                    DeletedDate = table.Column<Maybe<ZonedDateTime>>(type: "jsonb", nullable: false),
                    IdCentro = table.Column<Guid>(nullable: false),
                    LastModifiedBy = table.Column<UserInfo>(type: "jsonb", nullable: false),
                    LastModifiedDate = table.Column<ZonedDateTime>(nullable: false),
                    ModelliServizi = table.Column<IReadOnlyCollection<ModelloServizioTemplateModelliServizi>>(type: "jsonb", nullable: false),
                    Version = table.Column<decimal>(nullable: false)
                },
                constraints: table =>
                {
                    // The key covers only Id. IdCentro gets no index and no foreign key, so the
                    // database does not check it against Centri.
                    table.PrimaryKey("PK_TemplateModelliServizi", x => x.Id);
                });
        }

        /// <summary>
        /// Reverses Up when the database is rolled back past this migration; every stored template
        /// row is dropped along with the table.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // No relationship in the model points at TemplateModelliServizi, so no foreign key has
            // to be removed before the drop.
            migrationBuilder.DropTable(
                name: "TemplateModelliServizi");
        }

        /// <summary>
        /// Describes the full EF Core model as it should look after this migration, not just the
        /// new table. EF Core receives it as the migration's target model, and it issues no SQL by
        /// itself.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // IdentityByDefaultColumn only affects integer keys that the database generates. Every
            // key in this model is a Guid, so no table here gets an identity column from it.
            // MaxIdentifierLength 63 matches PostgreSQL's identifier limit, so generated key,
            // index and constraint names longer than 63 characters are shortened to fit.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Addetto maps to Addetti. Its audit columns (CreatedBy through LastModifiedDate) and
            // Version recur in the same shape on every aggregate below; only Lavoro has none of
            // them.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
                {
                    // HasColumnName repeats the property name, so the column is named exactly Id.
                    // uuid is PostgreSQL's native 16-byte type for a Guid.
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // character varying(50) with HasMaxLength(50) makes PostgreSQL reject longer
                    // values. A 51-character Cognome fails the insert or update instead of being
                    // cut, unless the excess characters are all spaces.
                    b.Property<string>("Cognome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // UserInfo is kept whole as one JSON document. IsRequired makes the column NOT
                    // NULL, so every row needs a creator value.
                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // NodaTime's ZonedDateTime goes to timestamp with time zone, which PostgreSQL
                    // stores as an instant. The original time zone is not kept in the column.
                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    // Maybe<UserInfo> is a non-null column because "no value" lives inside the
                    // JSON. An SQL filter such as DeletedBy IS NULL therefore matches no rows.
                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Unlike CreationDate, DeletedDate is jsonb. SQL cannot compare or sort it as
                    // a timestamp until the value is extracted from the JSON.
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

                    // Ruolo holds at most one character: "A" fits, while "AB" is rejected by the
                    // database. Stato below follows the same one-character rule.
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

                    // IsConcurrencyToken puts the Version value read with the entity into the
                    // WHERE clause of UPDATE and DELETE. If another writer changed it meanwhile,
                    // zero rows match and SaveChanges throws DbUpdateConcurrencyException.
                    // numeric(20,0) holds whole numbers of up to 20 digits, which is enough for
                    // 18446744073709551615.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    // Id alone forms the primary key, and no unique constraint is declared for
                    // Addetti. Two rows may therefore share both Nome and Cognome.
                    b.HasKey("Id");

                    b.ToTable("Addetti");
                });

            // Centro maps to Centri. IdProprieta is a plain uuid with no foreign key to Proprieta,
            // so the database accepts any Guid there.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // CodiceCentro is text with no length limit and no unique index, so the
                    // database accepts duplicate codes.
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

                    // Recapito is kept whole in one NOT NULL jsonb column, and its inner fields
                    // have no columns of their own.
                    b.Property<Recapito>("Recapito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Centri");
                });

            // Cliente maps to Clienti. AnagraficaB2B and AnagraficaB2C are separate NOT NULL jsonb
            // columns. No constraint ties either one to Tipo, so which one carries data is decided
            // outside the schema.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Maybe<AnagraficaClienteB2B>>("AnagraficaB2B")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaClienteB2C>>("AnagraficaB2C")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // CodiceEsterno has this same Maybe-in-jsonb shape on Cliente, Veicolo and
                    // Lavoro. None of them is indexed, so a search by it reads the JSON of each
                    // row.
                    b.Property<Maybe<CodiceEsterno>>("CodiceEsterno")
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

                    // Tipo is capped at three characters. Veicolo.TipoCliente uses the same
                    // varchar(3), so any value that fits one column fits the other.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("character varying(3)")
                        .HasMaxLength(3);

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Clienti");
                });

            // ConfigurazioneCentro maps to ConfigurazioniCentro and is linked to a centre only
            // through the IdCentro uuid. No unique index stops two configurations from sharing the
            // same IdCentro.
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

                    // integer is 32-bit, so both day counts range from -2147483648 to 2147483647.
                    // No check constraint limits them to non-negative values.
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

            // ModelloControlloMasterCheck maps to ModelliControlloMasterCheck. Its two outcomes,
            // EsitoNegativo and EsitoPositivo, are separate NOT NULL jsonb documents with
            // different types, so their JSON layouts differ.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Codice is unbounded text, while Nome and Testo below are capped at 50 and
                    // 250 characters.
                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnName("Codice")
                        .HasColumnType("text");

                    b.Property<bool>("ControlloOpzionale")
                        .HasColumnType("boolean");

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

                    b.Property<EsitoNegativoModelloControlloMasterCheck>("EsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ModelloValoreControlloMasterCheck>("EsitoPositivo")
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

                    // Stato here is unbounded text, unlike the one-character Stato on Addetto and
                    // Ponte. A value that fits this column can still be rejected there.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("text");

                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliControlloMasterCheck");
                });

            // ModelloServizio maps to ModelliServizio. TemplateModelliServizi does not reference
            // these rows through any key the database checks; its ModelliServizi column holds its
            // own JSON values.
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

                    // IdCentro is an optional Maybe<Identity> in jsonb here, as on
                    // PacchettoServizi and TemplateMasterCheck, so a row may have no centre. On
                    // Addetto, ConfigurazioneCentro, Ponte, SchedaDiLavoro and
                    // TemplateModelliServizi it is a required uuid instead. Joining the two groups
                    // on IdCentro means extracting the JSON value first.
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

                    // numeric with no precision or scale stores the decimal as given. For example,
                    // 12.345 stays 12.345 instead of being rounded to a fixed number of places.
                    b.Property<decimal>("PrezzoUnitario")
                        .HasColumnName("PrezzoUnitario")
                        .HasColumnType("numeric");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliServizio");
                });

            // PacchettoServizi maps to PacchettiServizi and has the same Codice, Nome, Descrizione
            // and optional IdCentro layout as ModelloServizio.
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

                    // Servizi keeps its whole collection of Identity values in one NOT NULL jsonb
                    // column. The database does not check them against ModelliServizio or any
                    // other table. Changing one entry rewrites the entire column.
                    b.Property<IReadOnlyCollection<Identity>>("Servizi")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("PacchettiServizi");
                });

            // Ponte maps to Ponti. Like Addetto, it has a one-character Stato and a required uuid
            // IdCentro.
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

            // Proprieta maps to a table of the same name.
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

                    // PartitaIva and RagioneSociale are unbounded text with no unique index, so
                    // the database accepts two rows with the same PartitaIva.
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

            // SchedaDiLavoro maps to SchedeDiLavoro and is the only principal of a relationship in
            // this model. Its Lavori live in their own table, linked by the block at the end of
            // this method.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Appuntamento and Commento are optional value objects in NOT NULL jsonb
                    // columns. A row without an appointment still stores a JSON value here.
                    b.Property<Maybe<Appuntamento>>("Appuntamento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Note>>("Commento")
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

                    // IdVeicolo is optional and stored in jsonb, while IdCentro and IdCliente
                    // above are required uuid columns. None of the three has a foreign key.
                    b.Property<Maybe<Identity>>("IdVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<IspezioneVeicolo>>("InformazioniVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("SchedeDiLavoro");
                });

            // TemplateMasterCheck maps to a table of the same name. Like ModelliServizi on
            // TemplateModelliServizi, its Controlli collection is stored as a whole in one jsonb
            // column.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnName("Codice")
                        .HasColumnType("text");

                    // Controlli holds ModelloControlloTemplateMasterCheck values, not
                    // ModelloControlloMasterCheck rows. The entries have no keys of their own, and
                    // the database does not tie them to ModelliControlloMasterCheck.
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

            // This block and the CreateTable call in Up describe the same table: the same eleven
            // columns and the same primary key on Id.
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

                    // IdCentro is a required uuid here, unlike the optional jsonb IdCentro on
                    // TemplateMasterCheck just above.
                    b.Property<Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Each template keeps all its ModelloServizioTemplateModelliServizi entries
                    // inside this single jsonb value. A template with no entries still stores a
                    // non-null JSON value, and editing one entry rewrites the whole column.
                    b.Property<IReadOnlyCollection<ModelloServizioTemplateModelliServizi>>("ModelliServizi")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("TemplateModelliServizi");
                });

            // Veicolo maps to Veicoli. It refers to Clienti and Proprieta only through the
            // IdCliente and IdProprieta uuid columns, with no foreign keys.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Maybe<CodiceEsterno>>("CodiceEsterno")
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

                    // Driver and Gestore are optional value objects, each stored in its own NOT
                    // NULL jsonb column.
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

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Targa is text with no index or unique constraint. The database therefore
                    // accepts the same Targa on several rows and has no index for lookups by it.
                    b.Property<string>("Targa")
                        .IsRequired()
                        .HasColumnName("Targa")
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

                    b.ToTable("Veicoli");
                });

            // Lavoro is the only entity here outside the Aggregates namespace. It has no audit
            // columns and no Version token, and each of its rows in Lavori belongs to a
            // SchedaDiLavoro through SchedaDiLavoroId.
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

                    b.Property<decimal>("PrezzoUnitario")
                        .HasColumnName("PrezzoUnitario")
                        .HasColumnType("numeric");

                    // Quantita and PrezzoUnitario are numeric with no scale, so a fractional
                    // quantity such as 1.5 is stored as given.
                    b.Property<decimal>("Quantita")
                        .HasColumnName("Quantita")
                        .HasColumnType("numeric");

                    // SchedaDiLavoroId is the foreign key column configured in the block below. It
                    // is a non-null uuid, so every Lavoro row must point at a scheda.
                    b.Property<Guid>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("text");

                    b.HasKey("Id");

                    // Indexing the foreign key lets queries for a scheda's Lavori, and cascading
                    // deletes, find the child rows without scanning all of Lavori.
                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("Lavori");
                });

            // This configures the same Lavoro entity type a second time: the first block declared
            // its columns, and this one adds the relationship to SchedaDiLavoro, declared above.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    // A required one-to-many relationship: SchedaDiLavoro exposes the Lavori
                    // collection, and Lavoro has no navigation back (null). Cascade means deleting
                    // a scheda also deletes its Lavori, whether EF Core removes tracked children
                    // or the database applies the cascade. A Lavoro cannot exist without its
                    // scheda.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("Lavori")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
        }
    }
}
