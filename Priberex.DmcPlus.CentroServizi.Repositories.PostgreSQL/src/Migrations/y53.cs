/*
 * Schema migration for CentroServiziDbContext on PostgreSQL. Up adds two NOT NULL columns to
 * SchedeDiLavoro: DataTermine as jsonb and Stato as provider-default text. Down drops those same
 * two columns. BuildTargetModel rebuilds the whole EF Core model as it stands once Up has run:
 * sixteen aggregate tables that each share a uuid Id key, audit and deletion columns and a
 * numeric(20,0) concurrency token, plus two child tables tied to their parents by the only two
 * foreign keys, both cascading. Values wrapped in Maybe are kept inside NOT NULL jsonb columns, so
 * no column in this model is nullable.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using NodaTime;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// DbContext ties the migration to CentroServiziDbContext, so the EF Core migrator applies it
    /// only for that context. The id in Migration is written to the migrations history table once
    /// Up succeeds, and migrations run in order of that id. Renaming it after it has run against a
    /// database would make EF Core treat it as a new, unapplied migration and try to add the same
    /// columns again, which PostgreSQL would reject because they already exist.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20201030103408_y53")]
    public class y53 : Migration
    {
        /// <summary>
        /// Runs when a database moves forward past this migration. Both new columns are NOT NULL,
        /// and PostgreSQL refuses to add such a column to a table that already holds rows unless a
        /// default supplies a value for them, so each AddColumn carries one. The two calls touch
        /// different columns and do not depend on each other, so their order carries no meaning.
        /// Example: a SchedeDiLavoro table with 3 rows ends up with 3 rows whose DataTermine and
        /// Stato both hold their defaults.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // DataTermine is NOT NULL; rows already in SchedeDiLavoro get the empty value as
            // default. Maybe<LocalDateTime> is stored as jsonb, so "no due date" is
            // written inside the JSON and never as SQL NULL.
            migrationBuilder.AddColumn<
                Priberex.DddInfrastructure.Core.Maybe<LocalDateTime>>(
                name: "DataTermine",
                table: "SchedeDiLavoro",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");

            // Passing type as null leaves the column type to the provider's mapping for string,
            // which for Npgsql is text. This matches the unbounded Stato column of SchedaDiLavoro
            // in BuildTargetModel. The defaultValue fills every existing row and stays as the
            // column DEFAULT, so raw SQL inserts that omit Stato also receive it. No length cap
            // applies, unlike the one-character Stato columns of Addetti and Ponti.
            migrationBuilder.AddColumn<string>(
                name: "Stato",
                table: "SchedeDiLavoro",
                type: null,
                nullable: false,
                defaultValue: "");
        }

        /// <summary>
        /// Reverses Up by dropping both columns, so whatever they held is lost. Running Up again
        /// later refills every row with the defaults, not the earlier values. No index or key in
        /// the target model uses either column, so each drop stands on its own and their order does
        /// not matter.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "DataTermine",
                table: "SchedeDiLavoro");

            migrationBuilder.DropColumn(
                name: "Stato",
                table: "SchedeDiLavoro");
        }

        /// <summary>
        /// Describes the complete model after Up without touching any database object: sixteen
        /// aggregates, two child entities and the two relationships between them. Each entity is
        /// named by its full type name as a string, and each column's store type is spelled out
        /// explicitly. The SchedaDiLavoro block must keep DataTermine and Stato with the same types
        /// Up gives them, or this description would not match the schema Up leaves behind.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // IdentityByDefaultColumn makes integer keys PostgreSQL identity columns that still
            // accept explicit values. Every key in this model is a Guid, though, so the strategy
            // shapes no key column here. MaxIdentifierLength 63 is PostgreSQL's identifier limit;
            // EF Core shortens the names it derives for indexes and constraints to fit it.
            // ProductVersion records the EF Core version the model was built with.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Addetti combines two name columns capped at 50 characters with two one-character
            // codes. A string longer than the cap is rejected by PostgreSQL when the row is
            // written, not silently cut.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
                {
                    // Primary key column. Its name is pinned explicitly even though it equals the
                    // property name, and no value-generation setting is recorded for it here.
                    // Every table in this model uses the same uuid Id key.
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // HasMaxLength(50) and character varying(50) agree. A 51-character Cognome
                    // fails at SaveChanges with a PostgreSQL length error.
                    b.Property<string>("Cognome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // UserInfo is stored whole as one jsonb document. IsRequired makes the column
                    // NOT NULL, so a row cannot be saved without it. The same CreatedBy,
                    // CreationDate, LastModifiedBy and LastModifiedDate columns recur on every
                    // aggregate table below.
                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // ZonedDateTime is a NodaTime struct, so the column is NOT NULL without
                    // IsRequired. PostgreSQL's timestamp with time zone stores only the instant,
                    // not the zone, so the zone a value was written with is not kept in the
                    // column.
                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    // Deleted is a plain boolean beside DeletedBy and DeletedDate. Setting it is
                    // an UPDATE, so the row stays in the table, and no index or key in this model
                    // takes the flag into account.
                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    // DeletedBy and DeletedDate wrap their value in Maybe yet are NOT NULL. An
                    // absent value is written inside the jsonb document, so a query for rows
                    // without a deletion date must test Deleted or look into the JSON; IS NULL
                    // never matches.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdCentro is a plain uuid with neither index nor foreign key, so the database
                    // does not check that the referenced centre exists or stops existing.
                    // Filtering Addetti by centre scans the table.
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
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // Ruolo and Stato are varchar(1) codes, so the database rejects any value
                    // longer than one character, such as a two-letter code. Neither column is
                    // indexed.
                    b.Property<string>("Ruolo")
                        .IsRequired()
                        .HasMaxLength(1)
                        .HasColumnName("Ruolo")
                        .HasColumnType("character varying(1)");

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasMaxLength(1)
                        .HasColumnName("Stato")
                        .HasColumnType("character varying(1)");

                    // Version is a decimal stored as numeric(20,0): whole numbers of up to 20
                    // digits, enough for any unsigned 64-bit value (at most 18446744073709551615).
                    // As a concurrency token, its original value is added to the WHERE clause of
                    // each UPDATE and DELETE. If another writer changed it first, zero rows match
                    // and EF Core throws DbUpdateConcurrencyException instead of overwriting.
                    // Every aggregate table carries this column.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Addetti");
                });

            // Centri adds a required CodiceCentro, a Recapito value object and a parent
            // IdProprieta to the shared key, audit and version columns, with two lookup indexes.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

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

                    b.Property<System.Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Recapito is a required value object kept whole in jsonb. Its inner fields
                    // are not columns, so they can only be filtered, indexed or constrained
                    // through jsonb expressions.
                    b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Recapito>("Recapito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // Non-unique B-tree index: searches by CodiceCentro avoid a full scan, but the
                    // database accepts two Centri with the same code.
                    b.HasIndex("CodiceCentro");

                    // Speeds up filtering centres by IdProprieta. No foreign key backs the column,
                    // so its value is not checked against Proprieta.
                    b.HasIndex("IdProprieta");

                    b.ToTable("Centri");
                });

            // Clienti keeps both registry shapes, AnagraficaB2B and AnagraficaB2C, as separate
            // Maybe jsonb columns next to a three-character Tipo. The schema has no check linking
            // Tipo to which of the two holds a value, so a row with both or neither filled is
            // accepted by the database.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.InformativaPrivacy>>("AccettazionePrivacy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaClienteB2B>>("AnagraficaB2B")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaClienteB2C>>("AnagraficaB2C")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // CodiceCrm and CodiceErp are optional CodiceEsterno values in jsonb, each
                    // backed by its own GIN index further down. Aggregate tables that share these
                    // column names carry the same pair of indexes.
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

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<System.Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Tipo is capped at three characters. Veicoli.TipoCliente has the same cap, so
                    // a value that fits one fits the other.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnName("Tipo")
                        .HasColumnType("character varying(3)");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // GIN index over the jsonb column. PostgreSQL can use it for containment (@>)
                    // and key-existence (?) searches inside the documents; comparing whole
                    // documents with = does not use it.
                    b.HasIndex("CodiceCrm")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    // B-tree index for filtering clients by IdProprieta. As in Centri, no foreign
                    // key checks the value.
                    b.HasIndex("IdProprieta");

                    b.ToTable("Clienti");
                });

            // ConfigurazioniCentro pairs a centre id with two day counts.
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

                    // Nothing makes IdCentro unique or indexed here, so the database allows
                    // several configuration rows with the same centre id.
                    b.Property<System.Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Both counts are 32-bit integers and NOT NULL because int is a value type.
                    // The schema puts no range on them, so a negative count is accepted by the
                    // database.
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

            // MarchePneumatici holds only a Nome of up to 50 characters on top of the common
            // columns. Nome has no index and no uniqueness, so duplicate names are accepted.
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

            // MasterCheck stores ControlloFreni, ControlloLampade and ControlloPneumatici as
            // required jsonb value objects. Its individual controls are rows in
            // ControlliMasterCheck, reached through the Controlli relationship declared at the
            // end.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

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

                    // IdSchedaDiLavoro is a plain uuid with no index and no foreign key, unlike
                    // Lavori.SchedaDiLavoroId, which is enforced by a relationship. Deleting a
                    // SchedeDiLavoro row therefore does not remove MasterCheck rows that carry its
                    // id.
                    b.Property<System.Guid>("IdSchedaDiLavoro")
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

                    b.ToTable("MasterCheck");
                });

            // ModelliControlloMasterCheck holds reusable control definitions: a required Codice,
            // Nome, Testo, Stato and Tipo, plus optional jsonb parts and an optional centre.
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

                    // EsitoNegativo and Valore use the same value types as ModelloEsitoNegativo
                    // and ModelloValore on ControlliMasterCheck, but each table holds its own
                    // jsonb documents. The database keeps no link between them, so editing a row
                    // here leaves existing control rows unchanged.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Unlike the uuid IdCentro of other tables, this one is a Maybe<Identity> in
                    // jsonb. A row may therefore have no centre at all, and the id sits inside the
                    // JSON with no index and no foreign key.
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

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // Stato and Tipo here are unbounded text. The one-character cap of Addetti and
                    // Ponti does not apply, and ControlliMasterCheck.Tipo is varchar(2), so a Tipo
                    // of three or more characters fits this table but not that one.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("text");

                    // Testo allows up to 250 characters, the same cap as
                    // ControlliMasterCheck.Testo, so a text accepted here also fits there.
                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("text");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloValoreControlloMasterCheck>>("Valore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliControlloMasterCheck");
                });

            // ModelliServizio describes billable services with a code, a 50-character name, a
            // 250-character description, an optional centre and a price.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloServizio", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Codice is required text with no index and no uniqueness, as it is in
                    // PacchettiServizi and TemplateMasterCheck.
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
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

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
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // A plain decimal stored as numeric without precision or scale, which
                    // PostgreSQL keeps exactly as given, without rounding to a fixed number of
                    // places. The same-named column on Lavori is a Maybe<Importo> in jsonb, so the
                    // two price columns have different shapes.
                    b.Property<decimal>("PrezzoUnitario")
                        .HasColumnName("PrezzoUnitario")
                        .HasColumnType("numeric");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliServizio");
                });

            // PacchettiServizi groups services under a code, name and description, with the member
            // list held inside the row itself.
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
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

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
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // Servizi is a read-only collection of Identity values held whole in one jsonb
                    // column rather than as rows of a join table. The ids inside are not checked
                    // against ModelliServizio, and changing any entry rewrites the whole column
                    // value.
                    b.Property<System.Collections.Generic.IReadOnlyCollection<Priberex.DddInfrastructure.Core.Identity>>("Servizi")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("PacchettiServizi");
                });

            // Ponti has the same shape as a reduced Addetti: a 50-character Nome, a one-character
            // Stato and a plain uuid IdCentro with no index or foreign key.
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

            // Proprieta stores CodiceProprieta, PartitaIva and RagioneSociale as required,
            // unbounded text with no indexes. The database therefore accepts two rows with the
            // same PartitaIva or CodiceProprieta.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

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

            // SchedeDiLavoro is the table Up changes. It has required uuid links to centre and
            // client, optional jsonb links to vehicle and master-check template, and a set of
            // optional value objects.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.IspezioneVeicolo>>("AnalisiVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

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

                    // DataTermine is the column Up adds, declared with the same
                    // Maybe<LocalDateTime> type, jsonb store type and IsRequired, so this
                    // description matches what Up creates. LocalDateTime carries no zone or
                    // offset, unlike the ZonedDateTime audit columns, and UtentiApi.UltimoAccesso
                    // uses the same shape.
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

                    // IdCentro and IdCliente are required uuids, both indexed below but neither a
                    // foreign key. A sheet can therefore name a centre or client id that has no
                    // row.
                    b.Property<System.Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<System.Guid>("IdCliente")
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid");

                    // IdTemplateMasterCheck and IdVeicolo are optional references inside jsonb.
                    // Their ids are not indexed, not checked against TemplateMasterCheck or
                    // Veicoli, and an absent value is still a NOT NULL document.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdTemplateMasterCheck")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // NoteCliente and NoteInterne share the Note value type but are separate jsonb
                    // columns, so one can be filled while the other is empty.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("NoteCliente")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("NoteInterne")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Stato is the other column Up adds. As unbounded text it matches the column
                    // Up creates by leaving the type to the provider.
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

                    // B-tree indexes on IdCentro and IdCliente speed up filtering sheets by centre
                    // or by client. Beside them, only the two GIN indexes on the external codes
                    // exist.
                    b.HasIndex("IdCentro");

                    b.HasIndex("IdCliente");

                    b.ToTable("SchedeDiLavoro");
                });

            // TemplateMasterCheck keeps a code, a name, a state, an optional centre and its list
            // of control definitions in a single row.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnName("Codice")
                        .HasColumnType("text");

                    // Here Controlli is a jsonb column holding a collection of
                    // ModelloControlloTemplateMasterCheck values, not a relationship. It shares
                    // its name with MasterCheck's navigation to ControlliMasterCheck rows. Editing
                    // one entry rewrites the whole document.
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
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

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

            // TemplateModelliServizi ties a required uuid IdCentro to a list of service entries
            // stored as one jsonb collection in Modelli.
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

                    b.Property<System.Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Modelli is held whole in jsonb, like Servizi in PacchettiServizi. No row of
                    // ModelliServizio is referenced through a key, so the database does not check
                    // that the services in it exist.
                    b.Property<System.Collections.Generic.IReadOnlyCollection<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloServizioTemplateModelliServizi>>("Modelli")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("TemplateModelliServizi");
                });

            // UtentiApi holds login accounts: a unique Username, a Password string, an enable
            // flag, culture and contact data, optional centre and property links, and optional
            // reset and last-access data.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.UtenteApi", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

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

                    // Denominazione allows up to 128 characters, the longest capped column in the
                    // model; Email, Culture and Username are unbounded text.
                    b.Property<string>("Denominazione")
                        .IsRequired()
                        .HasMaxLength(128)
                        .HasColumnType("character varying(128)");

                    b.Property<string>("Email")
                        .IsRequired()
                        .HasColumnName("Email")
                        .HasColumnType("text");

                    // IdCentro and IdProprieta are both optional jsonb references. The schema
                    // allows a user with either, both or neither, and checks neither id against
                    // its table.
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

                    // UltimoAccesso uses the same Maybe<LocalDateTime> jsonb shape as
                    // SchedeDiLavoro.DataTermine, so a missing value is stored inside the JSON,
                    // not as NULL.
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

                    // The only unique index in this model. A second row with an existing Username
                    // fails with a unique violation whatever its Deleted flag, because the index
                    // covers every row. With PostgreSQL's default deterministic collation the
                    // comparison is case-sensitive, so "Abc" and "abc" can both be stored.
                    b.HasIndex("Username")
                        .IsUnique();

                    b.ToTable("UtentiApi");
                });

            // Veicoli keeps a required plate, type and client type, required uuid links to client
            // and property, and optional driver, manager, information and external codes in jsonb.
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

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Driver and Gestore are optional value objects of different types,
                    // AnagraficaPersona and AnagraficaGestore. Each is stored whole in its own
                    // jsonb column.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaPersona>>("Driver")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaGestore>>("Gestore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdCliente and IdProprieta are required uuids, each indexed below, with no
                    // foreign keys. Deleting a client or property leaves its vehicles in place.
                    b.Property<System.Guid>("IdCliente")
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid");

                    b.Property<System.Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.InformazioniVeicolo>>("Informazioni")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Targa")
                        .IsRequired()
                        .HasColumnName("Targa")
                        .HasColumnType("text");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("text");

                    // TipoCliente is capped at three characters, the same cap as Clienti.Tipo. Its
                    // explicit column name equals the property name.
                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasColumnName("TipoCliente")
                        .HasMaxLength(3)
                        .HasColumnType("character varying(3)");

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

                    // Non-unique index on Targa. Lookups by plate avoid a full scan, but the
                    // database accepts the same plate on several rows.
                    b.HasIndex("Targa");

                    b.ToTable("Veicoli");
                });

            // ControlliMasterCheck is a child entity with no audit columns and no Version. Updates
            // to its rows therefore carry no concurrency check of their own, and its rows exist
            // only under a MasterCheck through the required MasterCheckId.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoControlloMasterCheck>>("Esito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Foreign-key column for the relationship declared at the end. It has no
                    // explicit column name, so it keeps the property name. The index on it lets
                    // lookups of a MasterCheck's controls and cascade deletes find rows without
                    // scanning the table.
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

                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

                    // Tipo is capped at two characters here, so writing a longer value fails at
                    // SaveChanges even though ModelliControlloMasterCheck.Tipo accepts it.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasMaxLength(2)
                        .HasColumnType("character varying(2)");

                    b.HasKey("Id");

                    b.HasIndex("MasterCheckId");

                    b.ToTable("ControlliMasterCheck");
                });

            // Lavori is the second child entity. Its rows belong to a SchedaDiLavoro through
            // SchedaDiLavoroId and, like ControlliMasterCheck, carry no audit or version columns.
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

                    // IdAddettoAssegnato and IdModelloServizio are optional references inside
                    // jsonb, not checked against Addetti or ModelliServizio. Deleting those rows
                    // leaves the ids in Lavori unchanged.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdModelloServizio")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<string>("Origine")
                        .IsRequired()
                        .HasColumnName("Origine")
                        .HasColumnType("text");

                    // PrezzoUnitario and Quantita are optional Importo and Quantita value objects
                    // in jsonb. Any arithmetic on them in SQL has to extract values from the
                    // documents first.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Foreign-key column to SchedeDiLavoro, named after the property. It is
                    // indexed below so that loading a sheet's Lavori and cascade deletes can use
                    // the index.
                    b.Property<System.Guid>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("text");

                    b.HasKey("Id");

                    // GIN index on CodiceEsterno, the single external-code column of Lavori,
                    // supporting containment and key searches inside it.
                    b.HasIndex("CodiceEsterno")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("Lavori");
                });

            // Relationships are declared after both ends have been defined as entities. This one
            // is a required one-to-many from MasterCheck, with navigation Controlli, to
            // ControlloMasterCheck through MasterCheckId. IsRequired keeps that column NOT NULL.
            // Cascade makes the database delete the controls when their MasterCheck row is
            // deleted, and EF Core also deletes tracked controls. Example: deleting one
            // MasterCheck with 12 controls removes 13 rows. Setting Deleted to true is an UPDATE
            // and removes none.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    // Passing null as the navigation name leaves ControlloMasterCheck without a
                    // reference back to its MasterCheck. The link is reachable only from the
                    // parent's Controlli collection.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                        .WithMany("Controlli")
                        .HasForeignKey("MasterCheckId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Same shape for Lavori: a required one-to-many from SchedaDiLavoro, with navigation
            // Lavori, through SchedaDiLavoroId, with cascade delete. Example: deleting a sheet
            // with 4 Lavori removes 5 rows. Its MasterCheck rows stay, since IdSchedaDiLavoro on
            // MasterCheck has no foreign key.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    // As with controls, no navigation from Lavoro back to its sheet is defined.
                    // Code reaches a job's sheet only through SchedaDiLavoroId or from
                    // SchedaDiLavoro.Lavori.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("Lavori")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
        }
    }
}
