/*
 * Adds a required TipoCliente column, at most three characters, to the SchedeDiLavoro table, and
 * removes it again on rollback, as one step in the EF Core migration chain for
 * CentroServiziDbContext on PostgreSQL. EF Core runs Up when the database moves forward past this
 * migration and Down when it moves back. BuildTargetModel issues no SQL: it describes the whole
 * model that Up leads to, including every entity, column type, index and the two cascading
 * parent–child relationships. The three methods must agree: the column Up creates is the
 * TipoCliente property of SchedaDiLavoro in the target model, and Down must undo exactly what Up
 * does.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to CentroServiziDbContext, so it is applied only
    /// for that context. EF Core orders migrations by the id in the Migration attribute and stores
    /// that id in its history table once Up has run. Renaming the id makes EF Core treat the
    /// migration as new and unapplied.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20201103162636_y58")]
    public class y58 : Migration
    {
        /// <summary>
        /// Runs once, when the database is migrated forward past this migration. PostgreSQL cannot
        /// add a NOT NULL column to a table that already holds rows unless each row gets a value.
        /// The defaultValue fills every existing SchedeDiLavoro row, and the column keeps that
        /// DEFAULT afterwards for any INSERT that leaves it out.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // maxLength 3 becomes character varying(3). A four-character value such as "ABCD"
            // makes PostgreSQL raise an error instead of storing it; only trailing spaces beyond
            // the limit are silently cut. The width matches the TipoCliente property of
            // SchedaDiLavoro in BuildTargetModel, and the two must change together.
            migrationBuilder.AddColumn<string>(
                name: "TipoCliente",
                table: "SchedeDiLavoro",
                maxLength: 3,
                nullable: false,
                defaultValue: "");
        }

        /// <summary>
        /// Reverses Up by dropping the column together with all its values. Running Down and then
        /// Up again does not restore what was there: every row comes back holding the default from
        /// Up, not the value it had before.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The table and column names must match those used in Up exactly, or the rollback
            // targets a column that does not exist and PostgreSQL raises an error.
            migrationBuilder.DropColumn(
                name: "TipoCliente",
                table: "SchedeDiLavoro");
        }

        /// <summary>
        /// Describes the complete model as it stands once Up has run. The model is built from
        /// entity names given as strings rather than from the entity classes. Nothing here creates
        /// tables; it is metadata only, and it must stay consistent with the schema that Up and the
        /// earlier migrations actually produce.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The value-generation annotation makes integer key columns that generate values use
            // GENERATED BY DEFAULT AS IDENTITY. Every key in this model is a uuid, so the
            // annotation affects no key here. ProductVersion records the EF Core version string.
            // MaxIdentifierLength 63 matches PostgreSQL's identifier limit, so EF Core shortens
            // any table, column or index name longer than 63 bytes to fit.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Each Entity block maps one type, named by its full name, to one table. Every
            // aggregate below repeats the same bookkeeping set: a uuid Id, the CreatedBy,
            // LastModifiedBy and DeletedBy users as JSON, the three dates, a Deleted flag and a
            // Version token.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
                {
                    // A uuid primary key. HasColumnName repeats the property name, so the column
                    // is called Id whether or not the call is there. The other explicit column
                    // names in this model likewise equal their property names.
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // IsRequired makes the column NOT NULL. character varying(50) and
                    // HasMaxLength(50) describe the same limit, and a 51-character surname is
                    // refused by PostgreSQL.
                    b.Property<string>("Cognome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // UserInfo is stored whole as one jsonb document. Because the column is NOT
                    // NULL, every insert and update has to supply a creator value.
                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // A NodaTime ZonedDateTime maps to timestamp with time zone. PostgreSQL keeps
                    // only the instant in that type, not the original time zone, so the stored
                    // value is the moment alone.
                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    // A plain NOT NULL boolean. Nothing in this model filters rows by it, so rows
                    // with Deleted = true still count for the indexes and the unique constraint
                    // below.
                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    // The column is NOT NULL even though the Maybe wrapper can be empty. An empty
                    // value therefore has to reach the database as a JSON value, not as NULL, or
                    // the write fails.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Unlike CreationDate, this date is held inside JSON. SQL comparisons and
                    // ordering on it work on the JSON value, not on a timestamp type.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // A plain uuid link to a Centro. No relationship is declared for it here, so
                    // the database does not check that a matching row exists in Centri.
                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // Ruolo is limited to one character; a two-character value is refused by
                    // PostgreSQL.
                    b.Property<string>("Ruolo")
                        .IsRequired()
                        .HasColumnType("character varying(1)")
                        .HasMaxLength(1)
                        .HasColumnName("Ruolo");

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("character varying(1)")
                        .HasMaxLength(1)
                        .HasColumnName("Stato");

                    // numeric(20,0) holds whole numbers of up to 20 digits, which covers
                    // 18446744073709551615, the largest unsigned 64-bit value. As a concurrency
                    // token, EF Core adds the Version it read to the WHERE clause of each UPDATE
                    // and DELETE. If another writer has already changed Version from 5 to 6, an
                    // update that expects 5 matches zero rows and EF Core throws
                    // DbUpdateConcurrencyException.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    // The primary key on Id gives each row a unique, non-null uuid and an index to
                    // match.
                    b.HasKey("Id");

                    // The table name is set explicitly here instead of being derived from the
                    // entity name.
                    b.ToTable("Addetti");
                });

            // Centro is indexed by its code and by IdProprieta. Recapito is a required value
            // object kept whole as JSON.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // A text column has no length limit. The column is indexed below but not
                    // unique, so two Centri rows may share the same CodiceCentro.
                    b.Property<string>("CodiceCentro")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("CodiceCentro");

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

                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Unlike most value objects in this model, Recapito is not wrapped in Maybe.
                    // The column is simply NOT NULL JSON.
                    b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Recapito>("Recapito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // A default b-tree index. It speeds up equality and range lookups on the code
                    // and enforces no uniqueness.
                    b.HasIndex("CodiceCentro");

                    b.HasIndex("IdProprieta");

                    b.ToTable("Centri");
                });

            // Cliente keeps its personal data as JSON value objects and indexes its two external
            // codes with GIN.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.InformativaPrivacy>>("AccettazionePrivacy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // AnagraficaB2B and AnagraficaB2C are independent columns. Nothing in the
                    // schema stops both from being empty or both from being filled.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaClienteB2B>>("AnagraficaB2B")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaClienteB2C>>("AnagraficaB2C")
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

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Tipo has the same width, three characters, as the TipoCliente columns on
                    // SchedeDiLavoro and Veicoli, so any value that fits here also fits there.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("character varying(3)")
                        .HasMaxLength(3)
                        .HasColumnName("Tipo");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // A GIN index on a jsonb column serves the containment and key-existence
                    // operators (@>, ?, ?|, ?&). A query that extracts a field with ->> and
                    // compares it with = does not use this index.
                    b.HasIndex("CodiceCrm")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("IdProprieta");

                    b.ToTable("Clienti");
                });

            // ConfigurazioneCentro has neither a unique index nor any index on IdCentro, so the
            // database allows several configuration rows for the same centre.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneCentro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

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

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // A 32-bit integer that accepts values from -2147483648 to 2147483647. No
                    // check constraint is declared, so a negative number of days is stored as
                    // given.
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

            // MarcaPneumatico carries no centre or owner column, so every row is shared across the
            // whole database.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MarcaPneumatico", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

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
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("MarchePneumatici");
                });

            // MasterCheck stores its three check groups as JSON. Its individual controls live as
            // rows in ControlliMasterCheck, linked by the cascading relationship at the end of the
            // model.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
                {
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

                    // No index and no relationship are declared for IdSchedaDiLavoro. Finding the
                    // MasterCheck of a given work sheet reads the whole table, and the database
                    // does not check that the sheet exists.
                    b.Property<Guid>("IdSchedaDiLavoro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdSchedaDiLavoro");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // This table name is singular and equals the entity name, unlike the plural
                    // names used for most other tables.
                    b.ToTable("MasterCheck");
                });

            // ModelloControlloMasterCheck keeps an optional centre reference as JSON and has no
            // index beyond the primary key.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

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

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Here IdCentro is a Maybe<Identity> held as JSON, not a uuid as in Addetto.
                    // It may be empty, it has no index, and it has no relationship to Centri.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // These flags are non-nullable bool, so their columns are NOT NULL without an
                    // IsRequired call.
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

                    // Stato is unbounded text here, while Addetto and Ponte limit their Stato to
                    // one character. A value moved between these tables can exceed the narrower
                    // column.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Stato");

                    // Testo allows up to 250 characters, the same limit as Testo on
                    // ControlliMasterCheck. Text copied from one to the other always fits.
                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Tipo");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloValoreControlloMasterCheck>>("Valore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliControlloMasterCheck");
                });

            // ModelloServizio adds a unit price as a plain numeric column alongside the usual
            // code, name, description and optional centre.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloServizio", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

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

                    // numeric without precision or scale lets PostgreSQL store any number of
                    // digits. C# decimal tops out at 79228162514264337593543950335, with at most
                    // 28–29 significant digits, so a stored value beyond that range cannot be read
                    // back into the property.
                    b.Property<decimal>("PrezzoUnitario")
                        .HasColumnType("numeric")
                        .HasColumnName("PrezzoUnitario");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliServizio");
                });

            // PacchettoServizi stores the ids of its services as one JSON list and not as rows in
            // a link table.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.PacchettoServizi", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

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

                    // The whole list of ids sits in one jsonb column. Changing one entry rewrites
                    // the column. No relationship checks the ids against ModelliServizio, and an
                    // empty list still has to be stored as non-null JSON.
                    b.Property<System.Collections.Generic.IReadOnlyCollection<Priberex.DddInfrastructure.Core.Identity>>("Servizi")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("PacchettiServizi");
                });

            // Ponte has the same shape as Addetto minus the surname and role: a centre id, a name
            // of up to 50 characters and a one-character state.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Ponte", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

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

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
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

            // None of these identifying columns is indexed or unique, so two Proprieta rows may
            // carry the same PartitaIva.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("CodiceProprieta")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("CodiceProprieta");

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

                    // Proprieta is the same word in singular and plural, so the table name equals
                    // the entity name.
                    b.ToTable("Proprieta");
                });

            // SchedaDiLavoro is the table that Up changes. Its TipoCliente property below is the
            // column this migration adds, and its Lavori are child rows joined by a cascading
            // relationship.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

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

                    // LocalDateTime carries no time zone or offset, unlike the ZonedDateTime
                    // columns. The value is stored in JSON exactly as given, with no conversion to
                    // an instant.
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

                    // IdCentro and IdCliente are plain uuids with indexes at the end of this block
                    // but without relationships. Lookups by centre or client are fast, but the
                    // referenced rows are not checked.
                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Guid>("IdCliente")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCliente");

                    // Both optional references are Maybe<Identity> held as JSON. They have no
                    // index, so filtering sheets by template or vehicle reads every row.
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

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("NoteCliente")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("NoteInterne")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Stato is unbounded text with no check, so any string is accepted.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Stato");

                    // This property and the column created in Up must stay identical in name, NOT
                    // NULL setting and three-character width. Rows that existed before the
                    // migration hold the default from Up.
                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasColumnType("character varying(3)")
                        .HasMaxLength(3)
                        .HasColumnName("TipoCliente");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // The same pair of GIN indexes as on Clienti and Veicoli, serving containment
                    // queries on the external codes.
                    b.HasIndex("CodiceCrm")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("IdCentro");

                    b.HasIndex("IdCliente");

                    b.ToTable("SchedeDiLavoro");
                });

            // TemplateMasterCheck keeps its list of controls inline as JSON, while MasterCheck
            // keeps its controls as separate rows.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

                    // The entire list of control models is one jsonb value, so reordering, adding
                    // or removing a control rewrites the column. Unlike MasterCheck.Controlli, no
                    // foreign key or cascade is involved.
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

            // TemplateModelliServizi belongs to a centre through a plain uuid and stores its
            // service models as one JSON list.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateModelliServizi", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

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

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // As with Servizi in PacchettoServizi, the collection must be non-null JSON
                    // even when it is empty.
                    b.Property<System.Collections.Generic.IReadOnlyCollection<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloServizioTemplateModelliServizi>>("Modelli")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("TemplateModelliServizi");
                });

            // UtenteApi is the only entity in this model with a unique index, which is on
            // Username.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.UtenteApi", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<bool>("Abilitato")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Culture")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Culture");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Denominazione")
                        .IsRequired()
                        .HasColumnType("character varying(128)")
                        .HasMaxLength(128);

                    // Email is neither indexed nor unique, so the database accepts two users with
                    // the same address.
                    b.Property<string>("Email")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Email");

                    // Both scope references are optional JSON values. Either, both or neither may
                    // be set, with no rule in the schema between them.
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
                        .HasColumnType("text")
                        .HasColumnName("Password");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ResetPasswordToken>>("ResetPasswordToken")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // UltimoAccesso is a zone-less LocalDateTime in JSON, unlike the zoned audit
                    // dates of the same row.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.LocalDateTime>>("UltimoAccesso")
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

                    // A unique b-tree index. Inserting a second row with Username "op1" fails with
                    // a unique violation, even if the first row has Deleted = true, because the
                    // index has no filter. Comparison is case-sensitive, so "op1" and "Op1" can
                    // both be stored.
                    b.HasIndex("Username")
                        .IsUnique();

                    b.ToTable("UtentiApi");
                });

            // Veicolo links a client and an owner through indexed uuids and stores driver, manager
            // and vehicle details as optional JSON objects.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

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

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaPersona>>("Driver")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaGestore>>("Gestore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdCliente")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCliente");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.InformazioniVeicolo>>("Informazioni")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // The plate is text with a non-unique index (at the end of this block), so
                    // lookups by plate are fast and duplicate plates are allowed.
                    b.Property<string>("Targa")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Targa");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Tipo");

                    // The same three-character limit as Cliente.Tipo and
                    // SchedaDiLavoro.TipoCliente.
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

                    // Plain b-tree indexes on the two owner links and on the plate. None of them
                    // is unique.
                    b.HasIndex("IdCliente");

                    b.HasIndex("IdProprieta");

                    b.HasIndex("Targa");

                    b.ToTable("Veicoli");
                });

            // ControlloMasterCheck has no audit columns and no Version token, so updates to its
            // rows are not guarded by a version check of their own. It is tied to its MasterCheck
            // by the relationship configured further down.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoControlloMasterCheck>>("Esito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The foreign-key column for the parent MasterCheck. The relationship at the
                    // end of the model makes it NOT NULL and enforced; the plain Id columns
                    // elsewhere are not.
                    b.Property<Guid>("MasterCheckId")
                        .HasColumnType("uuid");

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

                    b.Property<bool>("Obbligatorio")
                        .HasColumnType("boolean");

                    // An ordering number held as integer. No unique index pairs it with
                    // MasterCheckId, so two controls of one MasterCheck may share the same Ordine.
                    b.Property<int>("Ordine")
                        .HasColumnType("integer");

                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    // Tipo here is limited to two characters, narrower than the unbounded Tipo of
                    // ModelloControlloMasterCheck. A longer type code copied from a model is
                    // refused.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("character varying(2)")
                        .HasMaxLength(2)
                        .HasColumnName("Tipo");

                    b.HasKey("Id");

                    // Indexing the foreign key lets PostgreSQL find a MasterCheck's controls
                    // without reading the whole table, both in queries and when a cascade delete
                    // runs.
                    b.HasIndex("MasterCheckId");

                    b.ToTable("ControlliMasterCheck");
                });

            // Lavoro is a child row of SchedaDiLavoro with optional JSON links to a service model
            // and an assigned worker. Like ControlloMasterCheck, it has no audit or Version
            // columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // A GIN index on the one external code, serving jsonb containment queries as
                    // on the other CodiceErp and CodiceCrm columns.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceEsterno")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdModelloServizio")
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

                    // Here the price is an optional Importo value object in JSON. In
                    // ModelloServizio the price is a bare numeric column, so prices copied between
                    // them change representation.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The foreign-key column for the owning SchedaDiLavoro. It is made NOT NULL
                    // and enforced by the cascading relationship at the end of the model.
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

            // A second Entity call for the same name adds to the configuration already given above
            // instead of defining a new type. Relationships come after all entities so that both
            // ends already exist in the model.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    // Passing null means the child has no navigation back to its parent, while the
                    // parent reaches its children through Controlli. With Cascade, deleting one
                    // MasterCheck that has 12 controls removes 13 rows in one step. IsRequired
                    // means a control cannot exist without a parent.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                        .WithMany("Controlli")
                        .HasForeignKey("MasterCheckId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    // Same pattern for Lavori. Deleting a SchedeDiLavoro row deletes all its
                    // Lavoro rows. Down in this migration drops only TipoCliente, so it leaves
                    // this relationship and the Lavori rows untouched.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("Lavori")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
        }
    }
}
