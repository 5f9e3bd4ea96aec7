/*
 * Schema migration for the PostgreSQL store behind CentroServiziDbContext. Up renames the
 * CodiceErp column of Veicoli to CodiceEsterno, creates the SchedeDiLavoro table and its child
 * table Lavori, links them with a cascading foreign key and indexes that key. Down undoes the same
 * steps in reverse order, so that no table is dropped while another still references it.
 * BuildTargetModel does not touch the database: it describes the whole entity model as it stands
 * once Up has run, and EF Core compares against it when computing the next migration. Most value
 * objects live in jsonb columns, including every Maybe<T> property, and each such column is
 * declared NOT NULL.
 */
using System;
using System.Collections.Generic;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations;

/// <summary>
/// DbContext binds this migration to CentroServiziDbContext. EF Core sorts migrations by the
/// Migration identifier string, so the numeric prefix decides where this migration runs relative to
/// the others, and the applied identifier is what gets recorded in the migrations history table.
/// </summary>
[DbContext(typeof(CentroServiziDbContext))]
[Migration("20200817145533_y32")]
public class CodiceEsternoAndSchedeDiLavoro : Migration {
    /// <summary>
    /// Applies the changes in dependency order: the parent table SchedeDiLavoro must exist before
    /// Lavori can declare a foreign key to it, and the index is created last, on a column that
    /// already exists.
    /// </summary>
    protected override void Up(MigrationBuilder migrationBuilder) {
        // Arguments are column, table, new name. A rename keeps every existing value and the
        // column type. Dropping the column and adding a new one would lose the stored data.
        migrationBuilder.RenameColumn(
            "CodiceErp",
            "Veicoli",
            "CodiceEsterno");

        // Besides the audit columns shared with the other aggregates, a scheda references a centro
        // and a cliente by plain uuid columns. The optional vehicle, appointment, inspection data
        // and comment go into non-null jsonb columns, so a missing value has to be represented
        // inside the JSON and never as SQL NULL.
        migrationBuilder.CreateTable(
            "SchedeDiLavoro",
            table => new {
                Id = table.Column<Guid>(nullable: false),
                Deleted = table.Column<bool>(nullable: false),
                Version = table.Column<decimal>(nullable: false),
                CreationDate = table.Column<ZonedDateTime>(nullable: false),
                CreatedBy = table.Column<UserInfo>("jsonb", nullable: false),
                LastModifiedDate = table.Column<ZonedDateTime>(nullable: false),
                LastModifiedBy = table.Column<UserInfo>("jsonb", nullable: false),
                DeletedDate = table.Column<Maybe<ZonedDateTime>>("jsonb", nullable: false),
                DeletedBy = table.Column<Maybe<UserInfo>>("jsonb", nullable: false),
                IdCentro = table.Column<Guid>(nullable: false),
                IdCliente = table.Column<Guid>(nullable: false),
                IdVeicolo = table.Column<Maybe<Identity>>("jsonb", nullable: false),
                Appuntamento = table.Column<Maybe<Appuntamento>>("jsonb", nullable: false),
                InformazioniVeicolo = table.Column<Maybe<IspezioneVeicolo>>("jsonb", nullable: false),
                Commento = table.Column<Maybe<Note>>("jsonb", nullable: false)
            },
            constraints: table => {
                // The Guid Id is the only key. No default value or sequence is declared for it, so
                // callers must supply the Id.
                table.PrimaryKey("PK_SchedeDiLavoro", x => x.Id);
            });

        // Each Lavoro row is one line of work inside a scheda. Nome is capped at 50 characters,
        // and PrezzoUnitario and Quantita are decimals, while the optional references and the
        // external code are stored as jsonb.
        migrationBuilder.CreateTable(
            "Lavori",
            table => new {
                Id = table.Column<Guid>(nullable: false),
                Tipo = table.Column<string>(nullable: false),
                Origine = table.Column<string>(nullable: false),
                CodiceEsterno = table.Column<Maybe<CodiceEsterno>>("jsonb", nullable: false),
                IdModelloServizio = table.Column<Maybe<Identity>>("jsonb", nullable: false),
                Commento = table.Column<Maybe<Note>>("jsonb", nullable: false),
                IdAddettoAssegnato = table.Column<Maybe<Identity>>("jsonb", nullable: false),
                Nome = table.Column<string>(maxLength: 50, nullable: false),
                PrezzoUnitario = table.Column<decimal>(nullable: false),
                Quantita = table.Column<decimal>(nullable: false),
                SchedaDiLavoroId = table.Column<Guid>(nullable: false)
            },
            constraints: table => {
                // SchedaDiLavoroId is NOT NULL, so a Lavoro row cannot exist without a parent
                // scheda.
                table.PrimaryKey("PK_Lavori", x => x.Id);
                // With Cascade, a physical DELETE of a SchedeDiLavoro row also deletes its Lavori
                // rows. Setting the Deleted column to true is an ordinary UPDATE, so it leaves the
                // Lavori rows in place.
                table.ForeignKey(
                    "FK_Lavori_SchedeDiLavoro_SchedaDiLavoroId",
                    x => x.SchedaDiLavoroId,
                    "SchedeDiLavoro",
                    "Id",
                    onDelete: ReferentialAction.Cascade);
            });

        // PostgreSQL does not index the referencing side of a foreign key on its own. This index
        // supports both loading the lavori of one scheda and the lookup the cascade performs when
        // a scheda is deleted.
        migrationBuilder.CreateIndex(
            "IX_Lavori_SchedaDiLavoroId",
            "Lavori",
            "SchedaDiLavoroId");
    }

    /// <summary>
    /// Reverses Up step by step, children first and the rename last.
    /// </summary>
    protected override void Down(MigrationBuilder migrationBuilder) {
        // Lavori goes first because its foreign key points at SchedeDiLavoro. Dropping the parent
        // first would be rejected while that constraint exists. Any data in both tables is lost.
        migrationBuilder.DropTable(
            "Lavori");

        migrationBuilder.DropTable(
            "SchedeDiLavoro");

        // Restores the old column name. As in Up, the values and the column type are kept.
        migrationBuilder.RenameColumn(
            "CodiceEsterno",
            "Veicoli",
            "CodiceErp");
    }

    /// <summary>
    /// Snapshot of the model after this migration. Entity types are named by string, so the
    /// snapshot keeps working even if the entity classes are later renamed or reshaped. Property
    /// types are still CLR types, so the value-object types referenced here must remain available.
    /// </summary>
    protected override void BuildTargetModel(ModelBuilder modelBuilder) {
        // IdentityByDefaultColumn only matters for integer keys that generate their values. Every
        // key declared below is a Guid Id, so none of these tables picks it up. 63 is the
        // PostgreSQL identifier length limit, and EF Core shortens any generated constraint or
        // index name that would exceed it.
        modelBuilder
            .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
            .HasAnnotation("ProductVersion", "3.1.6")
            .HasAnnotation("Relational:MaxIdentifierLength", 63);

        // Addetto shows the audit pattern repeated by every aggregate below: a uuid Id, CreatedBy
        // and LastModifiedBy as required jsonb, creation and modification times as timestamptz, a
        // boolean Deleted flag, DeletedBy and DeletedDate as Maybe values in jsonb, and a Version
        // concurrency token.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b => {
            // The discards drop the builder returned by each fluent chain. HasColumnName here
            // repeats the property name, so the column is named "Id" either way.
            _ = b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            // HasMaxLength(50) maps to character varying(50). EF Core does not check the length
            // before saving, so a longer string is rejected by PostgreSQL with a "value too long"
            // error, not truncated.
            _ = b.Property<string>("Cognome")
                .IsRequired()
                .HasColumnType("character varying(50)")
                .HasMaxLength(50);

            _ = b.Property<UserInfo>("CreatedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            // ZonedDateTime is a NodaTime type. It reaches a timestamp with time zone column
            // through the Npgsql NodaTime type mapping.
            _ = b.Property<ZonedDateTime>("CreationDate")
                .HasColumnType("timestamp with time zone");

            _ = b.Property<bool>("Deleted")
                .HasColumnType("boolean");

            // IsRequired on a Maybe<T> makes the column NOT NULL. The empty case therefore has to
            // be written as a JSON value, so code that filters these columns with IS NULL will
            // never match.
            _ = b.Property<Maybe<UserInfo>>("DeletedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Guid>("IdCentro")
                .HasColumnType("uuid")
                .HasColumnName("IdCentro");

            _ = b.Property<UserInfo>("LastModifiedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<ZonedDateTime>("LastModifiedDate")
                .HasColumnType("timestamp with time zone");

            _ = b.Property<string>("Nome")
                .IsRequired()
                .HasColumnType("character varying(50)")
                .HasMaxLength(50);

            // Ruolo and Stato hold a single character. Any code longer than one character fails
            // when it is written to the database.
            _ = b.Property<string>("Ruolo")
                .IsRequired()
                .HasColumnType("character varying(1)")
                .HasMaxLength(1)
                .HasColumnName("Ruolo");

            _ = b.Property<string>("Stato")
                .IsRequired()
                .HasColumnType("character varying(1)")
                .HasMaxLength(1)
                .HasColumnName("Stato");

            // As a concurrency token, the original Version value is added to the WHERE clause of
            // each UPDATE and DELETE. If no row matches because another writer changed Version,
            // SaveChanges throws DbUpdateConcurrencyException. numeric(20,0) stores whole numbers
            // of up to 20 digits, which covers the full 64-bit unsigned range. Any fraction would
            // be rounded away by the column's zero scale.
            _ = b.Property<decimal>("Version").IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            _ = b.HasKey("Id");

            _ = b.ToTable("Addetti");
        });

        // Centro adds a required jsonb Recapito and two unbounded text columns: CodiceCentro, plus
        // IdProprieta as a uuid. No foreign key to Proprieta is declared, so the database does not
        // check that the referenced row exists.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b => {
            _ = b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            _ = b.Property<string>("CodiceCentro")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("CodiceCentro");

            _ = b.Property<UserInfo>("CreatedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<ZonedDateTime>("CreationDate")
                .HasColumnType("timestamp with time zone");

            _ = b.Property<bool>("Deleted")
                .HasColumnType("boolean");

            _ = b.Property<Maybe<UserInfo>>("DeletedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Guid>("IdProprieta")
                .HasColumnType("uuid")
                .HasColumnName("IdProprieta");

            _ = b.Property<UserInfo>("LastModifiedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<ZonedDateTime>("LastModifiedDate")
                .HasColumnType("timestamp with time zone");

            _ = b.Property<Recapito>("Recapito")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<decimal>("Version").IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            _ = b.HasKey("Id");

            _ = b.ToTable("Centri");
        });

        // Cliente keeps both anagrafica shapes, B2B and B2C, as separate optional jsonb columns
        // next to a three-character Tipo. The database does not enforce any rule linking Tipo to
        // which anagrafica is filled.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b => {
            _ = b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            _ = b.Property<Maybe<AnagraficaClienteB2B>>("AnagraficaB2B")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Maybe<AnagraficaClienteB2C>>("AnagraficaB2C")
                .IsRequired()
                .HasColumnType("jsonb");

            // Same Maybe<CodiceEsterno> jsonb shape that Veicoli gets through the renamed column
            // and that Lavori gets as a new column.
            _ = b.Property<Maybe<CodiceEsterno>>("CodiceEsterno")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<UserInfo>("CreatedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<ZonedDateTime>("CreationDate")
                .HasColumnType("timestamp with time zone");

            _ = b.Property<bool>("Deleted")
                .HasColumnType("boolean");

            _ = b.Property<Maybe<UserInfo>>("DeletedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Guid>("IdProprieta")
                .HasColumnType("uuid")
                .HasColumnName("IdProprieta");

            _ = b.Property<UserInfo>("LastModifiedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<ZonedDateTime>("LastModifiedDate")
                .HasColumnType("timestamp with time zone");

            _ = b.Property<string>("Tipo")
                .IsRequired()
                .HasColumnType("character varying(3)")
                .HasMaxLength(3)
                .HasColumnName("Tipo");

            _ = b.Property<decimal>("Version").IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            _ = b.HasKey("Id");

            _ = b.ToTable("Clienti");
        });

        // ConfigurazioneCentro stores two plain 32-bit integer day counts next to the audit
        // columns. No check constraint limits their range, so negative values are accepted by the
        // database.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneCentro", b => {
            _ = b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            _ = b.Property<UserInfo>("CreatedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<ZonedDateTime>("CreationDate")
                .HasColumnType("timestamp with time zone");

            _ = b.Property<bool>("Deleted")
                .HasColumnType("boolean");

            _ = b.Property<Maybe<UserInfo>>("DeletedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Guid>("IdCentro")
                .HasColumnType("uuid")
                .HasColumnName("IdCentro");

            _ = b.Property<UserInfo>("LastModifiedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<ZonedDateTime>("LastModifiedDate")
                .HasColumnType("timestamp with time zone");

            _ = b.Property<int>("NumeroGiorniFuturi")
                .HasColumnType("integer");

            _ = b.Property<int>("NumeroGiorniPassati")
                .HasColumnType("integer");

            _ = b.Property<decimal>("Version").IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            _ = b.HasKey("Id");

            _ = b.ToTable("ConfigurazioniCentro");
        });

        // Unlike the uuid IdCentro of Addetto, Ponte and SchedaDiLavoro, here the centro reference
        // is an optional Identity in jsonb. Filtering by centro therefore compares JSON content
        // rather than a plain uuid column.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloServizio", b => {
            _ = b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            _ = b.Property<string>("Codice")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Codice");

            _ = b.Property<UserInfo>("CreatedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<ZonedDateTime>("CreationDate")
                .HasColumnType("timestamp with time zone");

            _ = b.Property<bool>("Deleted")
                .HasColumnType("boolean");

            _ = b.Property<Maybe<UserInfo>>("DeletedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<string>("Descrizione")
                .IsRequired()
                .HasColumnType("character varying(250)")
                .HasMaxLength(250);

            _ = b.Property<Maybe<Identity>>("IdCentro")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<UserInfo>("LastModifiedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<ZonedDateTime>("LastModifiedDate")
                .HasColumnType("timestamp with time zone");

            _ = b.Property<string>("Nome")
                .IsRequired()
                .HasColumnType("character varying(50)")
                .HasMaxLength(50);

            // numeric without precision or scale keeps the exact decimal value, with no rounding
            // by the column.
            _ = b.Property<decimal>("PrezzoUnitario")
                .HasColumnType("numeric")
                .HasColumnName("PrezzoUnitario");

            _ = b.Property<decimal>("Version").IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            _ = b.HasKey("Id");

            _ = b.ToTable("ModelliServizio");
        });

        // Apart from Servizi, PacchettoServizi has the same columns as ModelloServizio.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.PacchettoServizi", b => {
            _ = b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            _ = b.Property<string>("Codice")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Codice");

            _ = b.Property<UserInfo>("CreatedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<ZonedDateTime>("CreationDate")
                .HasColumnType("timestamp with time zone");

            _ = b.Property<bool>("Deleted")
                .HasColumnType("boolean");

            _ = b.Property<Maybe<UserInfo>>("DeletedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<string>("Descrizione")
                .IsRequired()
                .HasColumnType("character varying(250)")
                .HasMaxLength(250);

            _ = b.Property<Maybe<Identity>>("IdCentro")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<UserInfo>("LastModifiedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<ZonedDateTime>("LastModifiedDate")
                .HasColumnType("timestamp with time zone");

            _ = b.Property<string>("Nome")
                .IsRequired()
                .HasColumnType("character varying(50)")
                .HasMaxLength(50);

            // The whole list of service identities is serialized into one jsonb value. There is no
            // foreign key to ModelliServizio, so ids that point nowhere are not rejected by the
            // database.
            _ = b.Property<IReadOnlyCollection<Identity>>("Servizi")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<decimal>("Version").IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            _ = b.HasKey("Id");

            _ = b.ToTable("PacchettiServizi");
        });

        // Ponte has a uuid IdCentro, a 50-character Nome and a one-character Stato besides the
        // audit columns.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Ponte", b => {
            _ = b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            _ = b.Property<UserInfo>("CreatedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<ZonedDateTime>("CreationDate")
                .HasColumnType("timestamp with time zone");

            _ = b.Property<bool>("Deleted")
                .HasColumnType("boolean");

            _ = b.Property<Maybe<UserInfo>>("DeletedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Guid>("IdCentro")
                .HasColumnType("uuid")
                .HasColumnName("IdCentro");

            _ = b.Property<UserInfo>("LastModifiedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<ZonedDateTime>("LastModifiedDate")
                .HasColumnType("timestamp with time zone");

            _ = b.Property<string>("Nome")
                .IsRequired()
                .HasColumnType("character varying(50)")
                .HasMaxLength(50);

            _ = b.Property<string>("Stato")
                .IsRequired()
                .HasColumnType("character varying(1)")
                .HasMaxLength(1)
                .HasColumnName("Stato");

            _ = b.Property<decimal>("Version").IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            _ = b.HasKey("Id");

            _ = b.ToTable("Ponti");
        });

        // The entity and table names coincide here. Each identifying field (code, partita IVA,
        // ragione sociale) is required, unbounded text.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta", b => {
            _ = b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            _ = b.Property<string>("CodiceProprieta")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("CodiceProprieta");

            _ = b.Property<UserInfo>("CreatedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<ZonedDateTime>("CreationDate")
                .HasColumnType("timestamp with time zone");

            _ = b.Property<bool>("Deleted")
                .HasColumnType("boolean");

            _ = b.Property<Maybe<UserInfo>>("DeletedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<UserInfo>("LastModifiedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<ZonedDateTime>("LastModifiedDate")
                .HasColumnType("timestamp with time zone");

            _ = b.Property<string>("PartitaIva")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("PartitaIva");

            _ = b.Property<string>("RagioneSociale")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("RagioneSociale");

            _ = b.Property<decimal>("Version").IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            _ = b.HasKey("Id");

            _ = b.ToTable("Proprieta");
        });

        // Must match the columns created in Up: any difference would show up as a spurious change
        // when the next migration is computed. IdCentro and IdCliente are uuid columns with no
        // declared foreign key, while the Lavori side of the scheda is wired up at the end of this
        // method.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b => {
            _ = b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            _ = b.Property<Maybe<Appuntamento>>("Appuntamento")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Maybe<Note>>("Commento")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<UserInfo>("CreatedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<ZonedDateTime>("CreationDate")
                .HasColumnType("timestamp with time zone");

            _ = b.Property<bool>("Deleted")
                .HasColumnType("boolean");

            _ = b.Property<Maybe<UserInfo>>("DeletedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Guid>("IdCentro")
                .HasColumnType("uuid")
                .HasColumnName("IdCentro");

            _ = b.Property<Guid>("IdCliente")
                .HasColumnType("uuid")
                .HasColumnName("IdCliente");

            _ = b.Property<Maybe<Identity>>("IdVeicolo")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Maybe<IspezioneVeicolo>>("InformazioniVeicolo")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<UserInfo>("LastModifiedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<ZonedDateTime>("LastModifiedDate")
                .HasColumnType("timestamp with time zone");

            _ = b.Property<decimal>("Version").IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            _ = b.HasKey("Id");

            _ = b.ToTable("SchedeDiLavoro");
        });

        // Veicolo's CodiceEsterno is the column renamed in Up. The snapshot now reads it as
        // Maybe<CodiceEsterno> in jsonb, and Up does not convert the stored values.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b => {
            _ = b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            _ = b.Property<Maybe<CodiceEsterno>>("CodiceEsterno")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<UserInfo>("CreatedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<ZonedDateTime>("CreationDate")
                .HasColumnType("timestamp with time zone");

            _ = b.Property<bool>("Deleted")
                .HasColumnType("boolean");

            _ = b.Property<Maybe<UserInfo>>("DeletedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Maybe<AnagraficaPersona>>("Driver")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Maybe<AnagraficaGestore>>("Gestore")
                .IsRequired()
                .HasColumnType("jsonb");

            // Cliente and Proprieta are referenced by bare uuid columns, with no foreign keys to
            // Clienti or Proprieta.
            _ = b.Property<Guid>("IdCliente")
                .HasColumnType("uuid")
                .HasColumnName("IdCliente");

            _ = b.Property<Guid>("IdProprieta")
                .HasColumnType("uuid")
                .HasColumnName("IdProprieta");

            _ = b.Property<UserInfo>("LastModifiedBy")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<ZonedDateTime>("LastModifiedDate")
                .HasColumnType("timestamp with time zone");

            _ = b.Property<string>("Targa")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Targa");

            _ = b.Property<string>("TipoCliente")
                .IsRequired()
                .HasColumnType("character varying(3)")
                .HasMaxLength(3)
                .HasColumnName("TipoCliente");

            _ = b.Property<decimal>("Version").IsConcurrencyToken()
                .HasColumnType("numeric(20,0)");

            _ = b.HasKey("Id");

            _ = b.ToTable("Veicoli");
        });

        // Lavoro sits in the Entities namespace rather than Aggregates and has no audit or Version
        // columns. It is reached only through its parent scheda.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b => {
            _ = b.Property<Guid>("Id")
                .HasColumnType("uuid")
                .HasColumnName("Id");

            _ = b.Property<Maybe<CodiceEsterno>>("CodiceEsterno")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Maybe<Note>>("Commento")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Maybe<Identity>>("IdAddettoAssegnato")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<Maybe<Identity>>("IdModelloServizio")
                .IsRequired()
                .HasColumnType("jsonb");

            _ = b.Property<string>("Nome")
                .IsRequired()
                .HasColumnType("character varying(50)")
                .HasMaxLength(50);

            _ = b.Property<string>("Origine")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Origine");

            _ = b.Property<decimal>("PrezzoUnitario")
                .HasColumnType("numeric")
                .HasColumnName("PrezzoUnitario");

            _ = b.Property<decimal>("Quantita")
                .HasColumnType("numeric")
                .HasColumnName("Quantita");

            // No HasColumnName, so the column takes the property name, which is the foreign key
            // column created in Up.
            _ = b.Property<Guid>("SchedaDiLavoroId")
                .HasColumnType("uuid");

            _ = b.Property<string>("Tipo")
                .IsRequired()
                .HasColumnType("text")
                .HasColumnName("Tipo");

            _ = b.HasKey("Id");

            // Mirrors IX_Lavori_SchedaDiLavoroId created in Up.
            _ = b.HasIndex("SchedaDiLavoroId");

            _ = b.ToTable("Lavori");
        });

        // Relationships are declared in a second block for the same entity type, and EF Core
        // merges both blocks into one entity. Passing null means Lavoro has no navigation back to
        // its scheda, while "Lavori" names the collection navigation on SchedaDiLavoro. IsRequired
        // matches the NOT NULL foreign key column, and Cascade matches the constraint created in
        // Up.
        modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b => {
            _ = b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                .WithMany("Lavori")
                .HasForeignKey("SchedaDiLavoroId")
                .OnDelete(DeleteBehavior.Cascade)
                .IsRequired();
        });
    }
}
