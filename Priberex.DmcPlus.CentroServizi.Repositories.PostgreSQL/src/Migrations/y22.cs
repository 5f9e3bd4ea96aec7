/*
 * Adds two tables to a PostgreSQL database through Entity Framework Core migrations. Up creates
 * the Addetti and Ponti tables, each with a Guid primary key, the shared audit and soft-delete
 * columns, and its own name and status columns. Down drops the same two tables. BuildTargetModel
 * records the full model as it stands once this migration has run: five entities, including
 * Centri, Proprieta and Veicoli, which Up and Down leave untouched. The columns in Up and the
 * entries for Addetto and Ponte in BuildTargetModel describe the same tables and must agree.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// Binds the migration to CentroServiziDbContext, so the migrations tools only apply it to
    /// databases managed by that context. The id in the attribute below is the sort key EF Core
    /// uses to order migrations and the name it records in the migrations history table once the
    /// migration is applied.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20200812094605_y22")]
    public class y22 : Migration
    {
        /// <summary>
        /// Creates both tables in one pass. Neither table declares a foreign key, so the order of
        /// the two CreateTable calls does not matter.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every column is NOT NULL. Columns with no explicit type get their store type from
            // the provider mapping, which the target model below lists: uuid for Guid, boolean for
            // Deleted, numeric(20,0) for Version and timestamp with time zone for the
            // ZonedDateTime dates. UserInfo and the Maybe wrappers are stored whole as jsonb
            // documents. Because DeletedDate and DeletedBy are also NOT NULL, a row that was never
            // deleted must still store a non-null JSON value in them.
            migrationBuilder.CreateTable(
                name: "Addetti",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    Deleted = table.Column<bool>(nullable: false),
                    Version = table.Column<decimal>(nullable: false),
                    LastModifiedDate = table.Column<NodaTime.ZonedDateTime>(nullable: false),
                    LastModifiedBy = table.Column<Priberex.DddInfrastructure.Core.UserInfo>(type: "jsonb", nullable: false),
                    CreationDate = table.Column<NodaTime.ZonedDateTime>(nullable: false),
                    CreatedBy = table.Column<Priberex.DddInfrastructure.Core.UserInfo>(type: "jsonb", nullable: false),
                    DeletedDate = table.Column<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>(type: "jsonb", nullable: false),
                    DeletedBy = table.Column<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>(type: "jsonb", nullable: false),
                    IdCentro = table.Column<Guid>(nullable: false),
                    Nome = table.Column<string>(maxLength: 50, nullable: false),
                    Cognome = table.Column<string>(maxLength: 50, nullable: false),
                    Ruolo = table.Column<string>(nullable: false),
                    Stato = table.Column<string>(nullable: false)
                },
                constraints: table =>
                {
                    // Each primary key is the Guid Id alone. IdCentro is a plain uuid with no
                    // constraint, so the database does not check that it matches any row
                    // elsewhere.
                    table.PrimaryKey("PK_Addetti", x => x.Id);
                });

            // Has the same shape as Addetti without Cognome and Ruolo. Nome is again capped at 50
            // characters, so a 51-character name is rejected by PostgreSQL at insert or update
            // time instead of being truncated.
            migrationBuilder.CreateTable(
                name: "Ponti",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    Deleted = table.Column<bool>(nullable: false),
                    Version = table.Column<decimal>(nullable: false),
                    LastModifiedDate = table.Column<NodaTime.ZonedDateTime>(nullable: false),
                    LastModifiedBy = table.Column<Priberex.DddInfrastructure.Core.UserInfo>(type: "jsonb", nullable: false),
                    CreationDate = table.Column<NodaTime.ZonedDateTime>(nullable: false),
                    CreatedBy = table.Column<Priberex.DddInfrastructure.Core.UserInfo>(type: "jsonb", nullable: false),
                    DeletedDate = table.Column<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>(type: "jsonb", nullable: false),
                    DeletedBy = table.Column<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>(type: "jsonb", nullable: false),
                    IdCentro = table.Column<Guid>(nullable: false),
                    Nome = table.Column<string>(maxLength: 50, nullable: false),
                    Stato = table.Column<string>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Ponti", x => x.Id);
                });
        }

        /// <summary>
        /// Reverses Up by dropping both tables together with any rows they hold. Centri, Proprieta
        /// and Veicoli are left as they are.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "Addetti");

            migrationBuilder.DropTable(
                name: "Ponti");
        }

        /// <summary>
        /// Describes the model the database should match once this migration has run. EF Core can
        /// compare this snapshot with the current model when it builds the next migration, so each
        /// property's type, length and required flag here must stay in step with the columns
        /// created in Up.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Identity-by-default value generation only affects integer keys, and every key in
            // this model is a Guid. The value 63 is PostgreSQL's identifier length limit, which EF
            // Core uses to shorten generated key and index names that would otherwise be too long.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // HasMaxLength(50) and the character varying(50) type together match the
                    // maxLength: 50 given for Cognome and Nome in Up.
                    b.Property<string>("Cognome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // PostgreSQL's timestamp with time zone stores an instant and keeps no zone
                    // name, so only the point in time of a ZonedDateTime survives in the column.
                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    // The Maybe wrapper is serialized as a single jsonb value. IsRequired keeps
                    // the column NOT NULL, so an empty Maybe still needs a non-null stored form.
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

                    // Ruolo and Stato are unbounded text columns. Unlike Nome and Cognome, no
                    // length limit applies to them.
                    b.Property<string>("Ruolo")
                        .HasColumnName("Ruolo")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Stato")
                        .HasColumnName("Stato")
                        .IsRequired()
                        .HasColumnType("text");

                    // As a concurrency token, Version is added to the WHERE clause of every UPDATE
                    // and DELETE EF Core sends for this entity. If another writer changed the row
                    // first, zero rows match and SaveChanges throws DbUpdateConcurrencyException.
                    // numeric(20,0) holds whole numbers of up to 20 digits.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Addetti");
                });

            // Centro is part of the model snapshot, but Up neither creates nor changes the Centri
            // table.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<string>("CodiceCentro")
                        .HasColumnName("CodiceCentro")
                        .IsRequired()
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

                    // IdProprieta links a centre to a Proprieta row by value only. The model
                    // declares no relationship or foreign key between them.
                    b.Property<Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Recapito is stored as one jsonb document instead of separate columns, so its
                    // inner fields cannot be constrained or indexed by type in this model.
                    b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Recapito>("Recapito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Centri");
                });

            // This entry must match the Ponti columns created in Up: the same names, the
            // 50-character Nome and the NOT NULL flags.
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

                    b.Property<string>("Stato")
                        .HasColumnName("Stato")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Ponti");
                });

            // Proprieta keeps CodiceProprieta, PartitaIva and RagioneSociale as required text. The
            // model puts no length limit or unique constraint on any of them.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<string>("CodiceProprieta")
                        .HasColumnName("CodiceProprieta")
                        .IsRequired()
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
                        .HasColumnName("PartitaIva")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("RagioneSociale")
                        .HasColumnName("RagioneSociale")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Proprieta");
                });

            // Veicolo carries the most jsonb columns in the model: CodiceErp, Driver and Gestore
            // are optional value objects wrapped in Maybe, alongside the audit fields shared by
            // every entity.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // CodiceErp, Driver and Gestore are all required at column level even though
                    // each holds a Maybe. Whether one is present is decided inside the JSON value,
                    // not by a SQL NULL.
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

                    // IdCliente and IdProprieta are bare uuid references with no foreign keys.
                    // TipoCliente is stored alongside them as text.
                    b.Property<Guid>("IdCliente")
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Targa")
                        .HasColumnName("Targa")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("TipoCliente")
                        .HasColumnName("TipoCliente")
                        .IsRequired()
                        .HasColumnType("text");

                    // Version plays the same optimistic-concurrency role here as in the other four
                    // entities. Every entity in this snapshot keys on Id and carries this token.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // Veicolo maps to the table Veicoli. Like Centri and Proprieta, this table is
                    // only described here and is not altered by Up or Down.
                    b.ToTable("Veicoli");
                });
        }
    }
}
