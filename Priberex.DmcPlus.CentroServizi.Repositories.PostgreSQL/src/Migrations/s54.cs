/*
 * Adds a non-null boolean NonModificabile column to the ModelliControlloMasterCheck table, with
 * every existing row set to false, and drops it again on rollback. EF Core finds the class through
 * its DbContext and Migration attributes, then runs Up when applying it and Down when reverting
 * it. BuildTargetModel describes the whole entity model as it stands once Up has run: each
 * entity's PostgreSQL column types, keys and indexes, plus two cascading parent-child links. Only
 * Up and Down change the schema; the model description alters no table by itself.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// The DbContext attribute limits this migration to CentroServiziDbContext, so tools working on
    /// another context in the same assembly skip it. EF Core writes the Migration attribute's ID
    /// into its migrations history table and orders migrations by that ID string. If the ID
    /// changes, EF treats the migration as new and unapplied, and tries to add a column that
    /// already exists.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20201030111817_s54")]
    public class s54 : Migration
    {
        /// <summary>
        /// Because the column is NOT NULL, PostgreSQL needs a value for rows that already exist,
        /// and defaultValue supplies it. A table holding 100 rows ends with 100 rows whose
        /// NonModificabile is false. Without a default, adding a NOT NULL column to a non-empty
        /// table fails and the migration stops.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The name and table must match the NonModificabile boolean that BuildTargetModel
            // declares on ModelloControlloMasterCheck, which maps to the
            // ModelliControlloMasterCheck table. If the two disagree, the entity model and the
            // real schema drift apart, and queries fail at run time when EF reads a column that is
            // not there.
            migrationBuilder.AddColumn<bool>(
                name: "NonModificabile",
                table: "ModelliControlloMasterCheck",
                nullable: false,
                defaultValue: false);
        }

        /// <summary>
        /// Runs when the database is rolled back past this migration. It must undo exactly what Up
        /// did and nothing more, so that Up and Down can be applied in turn any number of times.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column throws away every value stored in it. If Up is applied again
            // later, each row starts over at false, whatever it held before the rollback.
            migrationBuilder.DropColumn(
                name: "NonModificabile",
                table: "ModelliControlloMasterCheck");
        }

        /// <summary>
        /// Rebuilds the entity model as it stands after Up, and EF Core exposes it as this
        /// migration's target model. Editing it changes neither Up nor Down, so a change made here
        /// alone never reaches the database. Every entity keys on a Guid Id stored as uuid, and
        /// each one is named by its full type name as a string.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // IdentityByDefaultColumn is the Npgsql value-generation strategy for numeric keys
            // whose values are generated. Every key here is a uuid, so no identity column comes
            // from it in this model. ProductVersion records the EF Core version that built the
            // model. MaxIdentifierLength 63 matches PostgreSQL's limit on identifier length, and
            // EF shortens longer names it builds, such as index and key names, to fit.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Most aggregates below share the same group of audit columns: CreatedBy and
            // LastModifiedBy as required jsonb, CreationDate and LastModifiedDate as timestamptz,
            // a Deleted flag with optional DeletedBy and DeletedDate, and a Version concurrency
            // token. The two types in the Entities namespace further down have none of these
            // columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
            {
                // HasColumnName pins the column to the name Id. Properties without it take their
                // property name by convention, so the resulting names are the same either way.
                b.Property<Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                // The column type and HasMaxLength agree on 50 characters. A 51-character Cognome
                // passes EF but is rejected by PostgreSQL when the row is written, so validation
                // belongs before SaveChanges.
                b.Property<string>("Cognome")
                    .IsRequired()
                    .HasColumnType("character varying(50)")
                    .HasMaxLength(50);

                // UserInfo is kept whole as one JSON document, not split into columns. IsRequired
                // makes the column NOT NULL, so every row must carry a creator.
                b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // ZonedDateTime is a struct, so the column is NOT NULL even without IsRequired. A
                // timestamptz column stores only the instant and no zone, so a value saved in any
                // zone reads back as the same instant but may not carry the zone it was saved
                // with.
                b.Property<NodaTime.ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                // The Deleted flag sits in the row next to the optional DeletedBy and DeletedDate
                // values. Setting it to true is an UPDATE, not a DELETE, so the row and anything
                // tied to it stay in the table.
                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                // Maybe values are stored as required jsonb. Because the column is NOT NULL, an
                // empty Maybe must still be written as some non-null JSON value, and code reading
                // the column raw has to tell that value apart from a present UserInfo.
                b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Unlike CreationDate, this date is stored as jsonb, so SQL date comparisons or
                // ordering on it need JSON extraction first. A plain timestamp index would not
                // serve it.
                b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // IdCentro is a plain uuid with no relationship declared. The database does not
                // check that a matching Centro exists, and deleting a Centro leaves its Addetti
                // rows in place.
                b.Property<Guid>("IdCentro")
                    .HasColumnName("IdCentro")
                    .HasColumnType("uuid");

                // This pair has the same types and nullability as CreatedBy and CreationDate, so
                // both pairs are always present.
                b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<string>("Nome")
                    .IsRequired()
                    .HasColumnType("character varying(50)")
                    .HasMaxLength(50);

                // varchar(1) holds a single character. A two-character Ruolo is rejected by
                // PostgreSQL on write.
                b.Property<string>("Ruolo")
                    .IsRequired()
                    .HasColumnName("Ruolo")
                    .HasColumnType("character varying(1)")
                    .HasMaxLength(1);

                // Stato has the same one-character limit as Ruolo. Other aggregates below store
                // their Stato as unbounded text.
                b.Property<string>("Stato")
                    .IsRequired()
                    .HasColumnName("Stato")
                    .HasColumnType("character varying(1)")
                    .HasMaxLength(1);

                // numeric(20,0) holds whole numbers of up to 20 digits, such as
                // 18446744073709551615, with no fraction. As a concurrency token, EF puts the
                // Version it loaded into the WHERE clause of each UPDATE and DELETE. If another
                // writer has changed it in the meantime, no row matches and SaveChanges throws
                // DbUpdateConcurrencyException.
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                // The primary key gives Id a unique index in PostgreSQL, so inserting a second row
                // with the same Guid fails.
                b.HasKey("Id");

                // The table name is the plural Addetti, not the entity name. Raw SQL and the
                // migrations must use the table name.
                b.ToTable("Addetti");
            });

            // Centro has two non-unique indexes, on CodiceCentro and IdProprieta, and a required
            // Recapito value object held inline.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                // text has no length limit, unlike the varchar columns elsewhere, so PostgreSQL
                // accepts a CodiceCentro of any length.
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

                // IdProprieta is a plain uuid with no relationship declared, so the database does
                // not check it against the Proprieta table.
                b.Property<Guid>("IdProprieta")
                    .HasColumnName("IdProprieta")
                    .HasColumnType("uuid");

                b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // Recapito is not wrapped in Maybe and is NOT NULL, so every Centro row must carry
                // one as a JSON document.
                b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Recapito>("Recapito")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                // This is a default B-tree index without IsUnique, so it speeds up lookups by code
                // but lets two Centri share the same CodiceCentro.
                b.HasIndex("CodiceCentro");

                // Speeds up finding the Centri that share an IdProprieta value. It adds no
                // constraint.
                b.HasIndex("IdProprieta");

                b.ToTable("Centri");
            });

            // Cliente keeps its personal and business details in two separate optional jsonb
            // columns, AnagraficaB2B and AnagraficaB2C, next to a three-character Tipo.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                // AccettazioneDataPrivacy is optional like the other Maybe values here, but its
                // column is NOT NULL, so an absent value is still written as JSON.
                b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.InformativaPrivacy>>("AccettazionePrivacy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaClienteB2B>>("AnagraficaB2B")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaClienteB2C>>("AnagraficaB2C")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // CodiceCrm and CodiceErp use the same CodiceEsterno type as on SchedaDiLavoro and
                // Veicolo, and each of those tables has GIN indexes on both columns.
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

                // Unlike Centro, Cliente's IdProprieta is its only ownership column; there is no
                // IdCentro here.
                b.Property<Guid>("IdProprieta")
                    .HasColumnName("IdProprieta")
                    .HasColumnType("uuid");

                b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // Tipo is limited to three characters, so "ABCD" is rejected on write. Veicolo's
                // TipoCliente column has the same limit, so a value that fits one fits the other.
                b.Property<string>("Tipo")
                    .IsRequired()
                    .HasColumnName("Tipo")
                    .HasColumnType("character varying(3)")
                    .HasMaxLength(3);

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                // The gin index method makes PostgreSQL build this index with USING gin over the
                // jsonb value. That serves containment (@>) and key-existence searches inside the
                // document, which a B-tree index would not.
                b.HasIndex("CodiceCrm")
                    .HasAnnotation("Npgsql:IndexMethod", "gin");

                b.HasIndex("CodiceErp")
                    .HasAnnotation("Npgsql:IndexMethod", "gin");

                // A plain B-tree index on the uuid column. It is not unique, since many Clienti
                // can share the same IdProprieta.
                b.HasIndex("IdProprieta");

                b.ToTable("Clienti");
            });

            // ConfigurazioneCentro holds two day counts next to IdCentro. Nothing in the model
            // stops two configuration rows from having the same IdCentro.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneCentro", b =>
            {
                b.Property<Guid>("Id")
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

                b.Property<Guid>("IdCentro")
                    .HasColumnName("IdCentro")
                    .HasColumnType("uuid");

                b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // int maps to a 32-bit integer and is NOT NULL. No check constraint is declared,
                // so PostgreSQL accepts negative numbers as well as zero.
                b.Property<int>("NumeroGiorniFuturi")
                    .HasColumnType("integer");

                // NumeroGiorniPassati follows the same rules as NumeroGiorniFuturi: a NOT NULL
                // 32-bit integer with any sign accepted.
                b.Property<int>("NumeroGiorniPassati")
                    .HasColumnType("integer");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("ConfigurazioniCentro");
            });

            // MarcaPneumatico has only Nome besides the audit columns, with no IdCentro or
            // IdProprieta, so its rows are not grouped by centre or owner in the database.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MarcaPneumatico", b =>
            {
                b.Property<Guid>("Id")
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

                // Nome has the same 50-character limit as on Addetto and Ponte.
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

            // MasterCheck stores its brake, lamp and tyre checks as three required JSON documents.
            // Its individual ControlloMasterCheck rows live in their own table and are linked by
            // the cascade relationship at the end of the model.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                // ControlloFreni, ControlloLampade and ControlloPneumatici are not wrapped in
                // Maybe, so all three must be present for a row to be inserted.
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

                // IdSchedaDiLavoro is a plain uuid with no relationship declared. The database
                // neither checks it against SchedeDiLavoro nor removes the MasterCheck when that
                // scheda is deleted.
                b.Property<Guid>("IdSchedaDiLavoro")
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

                // Unlike most tables here, the table name is singular and equal to the entity
                // name.
                b.ToTable("MasterCheck");
            });

            // Up adds its column to this entity's table, ModelliControlloMasterCheck. Its IdCentro
            // is an optional identity held as jsonb, not a uuid.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                // Codice is required unbounded text with no index, so the database does not stop
                // two rows from sharing a code.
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

                // EsitoNegativo has the same type as ModelloEsitoNegativo on ControlloMasterCheck,
                // and Valore below matches ModelloValore there.
                b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Because IdCentro is jsonb, a filter by centre compares JSON values rather than
                // uuids. An empty Maybe still needs a non-null JSON value, since the column is NOT
                // NULL.
                b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdCentro")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // bool maps to a NOT NULL boolean column, so every row carries true or false.
                b.Property<bool>("MostraNonVerificabile")
                    .HasColumnType("boolean");

                b.Property<string>("Nome")
                    .IsRequired()
                    .HasColumnType("character varying(50)")
                    .HasMaxLength(50);

                // This is the property Up adds. The model declares no default value for it, so EF
                // sends the entity's own value, false unless set, on every insert. The database
                // default from Up matters only for rows that already existed and for inserts made
                // outside EF that leave the column out.
                b.Property<bool>("NonModificabile")
                    .HasColumnType("boolean");

                // Stato here is unbounded text, not the varchar(1) used by Addetto and Ponte.
                b.Property<string>("Stato")
                    .IsRequired()
                    .HasColumnName("Stato")
                    .HasColumnType("text");

                // Testo is limited to 250 characters, the same limit as Testo on
                // ControlloMasterCheck.
                b.Property<string>("Testo")
                    .IsRequired()
                    .HasColumnType("character varying(250)")
                    .HasMaxLength(250);

                // Tipo here is unbounded text, while the Tipo column of ControlliMasterCheck is
                // limited to two characters.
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

            // ModelloServizio stores its unit price as a real numeric column, unlike Lavoro, which
            // keeps its own PrezzoUnitario as an optional JSON value.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloServizio", b =>
            {
                b.Property<Guid>("Id")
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
                    .HasColumnType("character varying(250)")
                    .HasMaxLength(250);

                // IdCentro is an optional jsonb identity, as on ModelloControlloMasterCheck and
                // PacchettoServizi.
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

                // numeric without precision or scale keeps any decimal exactly as given, so 12.345
                // stays 12.345 and is not rounded to two places. decimal is a struct, so the
                // column is NOT NULL.
                b.Property<decimal>("PrezzoUnitario")
                    .HasColumnName("PrezzoUnitario")
                    .HasColumnType("numeric");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("ModelliServizio");
            });

            // PacchettoServizi has no child table. Its list of service identities is held inside
            // the row.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.PacchettoServizi", b =>
            {
                b.Property<Guid>("Id")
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

                // The whole collection of Identity values is stored in one jsonb value, with no
                // relationship declared. The identities are not checked against any table, and
                // deleting a row elsewhere leaves this list unchanged. Changing one item means
                // writing the whole value again.
                b.Property<System.Collections.Generic.IReadOnlyCollection<Priberex.DddInfrastructure.Core.Identity>>("Servizi")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("PacchettiServizi");
            });

            // Ponte uses a plain uuid IdCentro and the one-character Stato, like Addetto.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Ponte", b =>
            {
                b.Property<Guid>("Id")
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

                b.Property<Guid>("IdCentro")
                    .HasColumnName("IdCentro")
                    .HasColumnType("uuid");

                b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<string>("Nome")
                    .IsRequired()
                    .HasColumnType("character varying(50)")
                    .HasMaxLength(50);

                // A one-character limit, so longer values are rejected by PostgreSQL on write.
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

            // Proprieta maps to a table of the same name. All three of its text fields are
            // required and none of them is indexed.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta", b =>
            {
                b.Property<Guid>("Id")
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

                // PartitaIva is unbounded text with no uniqueness rule, so two Proprieta rows may
                // hold the same value.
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

            // SchedaDiLavoro is the parent of Lavori, linked by the cascade relationship at the
            // end of the model. It is indexed by CodiceCrm and CodiceErp with GIN and by IdCentro
            // and IdCliente with B-tree.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
            {
                b.Property<Guid>("Id")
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

                // DataTermine is a NodaTime LocalDateTime, which carries no zone or offset, so it
                // is not tied to an instant the way the timestamptz audit dates are. It is stored
                // as jsonb, not as a timestamp column.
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

                // IdCentro and IdCliente are plain uuids with indexes but no relationship
                // declared, so the database does not check that the referenced rows exist.
                b.Property<Guid>("IdCentro")
                    .HasColumnName("IdCentro")
                    .HasColumnType("uuid");

                b.Property<Guid>("IdCliente")
                    .HasColumnName("IdCliente")
                    .HasColumnType("uuid");

                // IdTemplateMasterCheck and IdVeicolo are optional identities stored as jsonb, so
                // they have no index and no foreign-key check.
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

                // NoteCliente and NoteInterne are two separate optional Note values in two columns
                // of the same type.
                b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("NoteCliente")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("NoteInterne")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Stato is unbounded text here, as on ModelloControlloMasterCheck and
                // TemplateMasterCheck.
                b.Property<string>("Stato")
                    .IsRequired()
                    .HasColumnName("Stato")
                    .HasColumnType("text");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                // The same pair of GIN indexes as on Cliente and Veicolo, serving searches inside
                // the CodiceEsterno JSON.
                b.HasIndex("CodiceCrm")
                    .HasAnnotation("Npgsql:IndexMethod", "gin");

                b.HasIndex("CodiceErp")
                    .HasAnnotation("Npgsql:IndexMethod", "gin");

                // The IdCentro and IdCliente indexes are non-unique B-tree indexes on uuid
                // columns. They speed up listing a centre's or a client's schede.
                b.HasIndex("IdCentro");

                b.HasIndex("IdCliente");

                b.ToTable("SchedeDiLavoro");
            });

            // TemplateMasterCheck keeps its list of controls inside the row, not in a child table.
            // Its IdCentro is an optional jsonb identity.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                b.Property<string>("Codice")
                    .IsRequired()
                    .HasColumnName("Codice")
                    .HasColumnType("text");

                // Every ModelloControlloTemplateMasterCheck value is written into one jsonb
                // document with no link to the ModelliControlloMasterCheck table. Later changes to
                // a ModelloControlloMasterCheck row are not reflected in templates that already
                // hold a copy of it.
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
                    .HasColumnName("Stato")
                    .HasColumnType("text");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("TemplateMasterCheck");
            });

            // TemplateModelliServizi uses a plain uuid IdCentro, unlike TemplateMasterCheck. It
            // keeps its Modelli list as one jsonb value.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateModelliServizi", b =>
            {
                b.Property<Guid>("Id")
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

                b.Property<Guid>("IdCentro")
                    .HasColumnName("IdCentro")
                    .HasColumnType("uuid");

                b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // Modelli follows the same pattern as Controlli on TemplateMasterCheck: a required
                // collection held in one JSON document with no link to ModelliServizio.
                b.Property<System.Collections.Generic.IReadOnlyCollection<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloServizioTemplateModelliServizi>>("Modelli")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("TemplateModelliServizi");
            });

            // UtenteApi is the only entity shown with a unique index. Both of its scope
            // identities, IdCentro and IdProprieta, are optional jsonb values.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.UtenteApi", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                // Abilitato is a NOT NULL boolean, so every user row states true or false.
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

                // Denominazione allows up to 128 characters, a wider limit than the 50 used for
                // Nome elsewhere.
                b.Property<string>("Denominazione")
                    .IsRequired()
                    .HasColumnType("character varying(128)")
                    .HasMaxLength(128);

                b.Property<string>("Email")
                    .IsRequired()
                    .HasColumnName("Email")
                    .HasColumnType("text");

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

                // Password is required unbounded text. The model puts no length or format rule on
                // it.
                b.Property<string>("Password")
                    .IsRequired()
                    .HasColumnName("Password")
                    .HasColumnType("text");

                // ResetPasswordToken is optional and stored as jsonb, so whether it is empty can
                // only be seen by reading the JSON.
                b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ResetPasswordToken>>("ResetPasswordToken")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // UltimoAccesso is a LocalDateTime with no zone, held as optional jsonb.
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

                // A second insert with a Username already in the table fails with a unique
                // violation, which EF surfaces as DbUpdateException. Under PostgreSQL's default
                // comparison text is case-sensitive, so "abc" and "ABC" can both be stored.
                b.HasIndex("Username")
                    .IsUnique();

                b.ToTable("UtentiApi");
            });

            // Veicolo has the most indexes of any entity here: GIN indexes on both external codes
            // and B-tree indexes on IdCliente, IdProprieta and Targa.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
            {
                b.Property<Guid>("Id")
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

                // Driver and Gestore are two optional JSON values of different types, stored in
                // separate NOT NULL jsonb columns.
                b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaPersona>>("Driver")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaGestore>>("Gestore")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // IdCliente and IdProprieta are plain uuids with indexes but no relationship
                // declared, so the database does not check them against Clienti or Proprieta.
                b.Property<Guid>("IdCliente")
                    .HasColumnName("IdCliente")
                    .HasColumnType("uuid");

                b.Property<Guid>("IdProprieta")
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

                // TipoCliente has the same three-character limit as Cliente's Tipo.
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

                // The Targa index is not unique, so two Veicoli rows can hold the same plate, and
                // a lookup by Targa may return more than one row.
                b.HasIndex("Targa");

                b.ToTable("Veicoli");
            });

            // ControlloMasterCheck is a child entity without audit columns, Deleted flag or
            // Version, so its rows have no optimistic concurrency check of their own. It is
            // removed by the cascade from MasterCheck.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                // Esito is an optional JSON value, so a control can exist before any outcome is
                // recorded.
                b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoControlloMasterCheck>>("Esito")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // MasterCheckId holds the parent key used by the relationship configured at the
                // end of the model.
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

                b.Property<string>("Testo")
                    .IsRequired()
                    .HasColumnType("character varying(250)")
                    .HasMaxLength(250);

                // Tipo is limited to two characters, tighter than the unbounded Tipo on
                // ModelloControlloMasterCheck. A longer value is rejected by PostgreSQL on write.
                b.Property<string>("Tipo")
                    .IsRequired()
                    .HasColumnName("Tipo")
                    .HasColumnType("character varying(2)")
                    .HasMaxLength(2);

                b.HasKey("Id");

                // The index on MasterCheckId speeds up loading a MasterCheck's controls and
                // finding the child rows a cascade delete must remove.
                b.HasIndex("MasterCheckId");

                b.ToTable("ControlliMasterCheck");
            });

            // Lavoro is a child of SchedaDiLavoro, joined by SchedaDiLavoroId. Like
            // ControlloMasterCheck, it has no audit or Version columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceEsterno")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("Commento")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // IdAddettoAssegnato and IdModelloServizio are optional identities stored as
                // jsonb. They are not checked against Addetti or ModelliServizio.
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

                // Origine and Tipo are required unbounded text with no index.
                b.Property<string>("Origine")
                    .IsRequired()
                    .HasColumnName("Origine")
                    .HasColumnType("text");

                // PrezzoUnitario here is an optional Importo held as JSON, not the numeric column
                // used on ModelloServizio. Sums over it in SQL need JSON extraction.
                b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Guid>("SchedaDiLavoroId")
                    .HasColumnType("uuid");

                b.Property<string>("Tipo")
                    .IsRequired()
                    .HasColumnName("Tipo")
                    .HasColumnType("text");

                b.HasKey("Id");

                // The GIN index serves containment searches inside CodiceEsterno, as on the other
                // tables holding external codes.
                b.HasIndex("CodiceEsterno")
                    .HasAnnotation("Npgsql:IndexMethod", "gin");

                // The SchedaDiLavoroId index speeds up loading a scheda's Lavori and the cascade
                // delete that removes them.
                b.HasIndex("SchedaDiLavoroId");

                b.ToTable("Lavori");
            });

            // A second Entity call for the same type adds to the configuration made above. HasOne
            // with null means ControlloMasterCheck has no navigation back to its parent, while
            // WithMany names the Controlli collection on MasterCheck. Cascade makes a real DELETE
            // of a MasterCheck row remove every ControlliMasterCheck row with its Id; setting
            // Deleted to true is an UPDATE and removes none. IsRequired keeps MasterCheckId NOT
            // NULL, so a control cannot exist without a parent.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
            {
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                    .WithMany("Controlli")
                    .HasForeignKey("MasterCheckId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });

            // The Lavori link works the same way: Lavoro has no navigation back, SchedaDiLavoro
            // holds the Lavori collection, and SchedaDiLavoroId is required. Deleting a
            // SchedaDiLavoro row deletes all its Lavori, both in PostgreSQL through the cascading
            // foreign key and in EF for entities it is tracking.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
            {
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                    .WithMany("Lavori")
                    .HasForeignKey("SchedaDiLavoroId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });
#pragma warning restore 612, 618
        }
    }
}
