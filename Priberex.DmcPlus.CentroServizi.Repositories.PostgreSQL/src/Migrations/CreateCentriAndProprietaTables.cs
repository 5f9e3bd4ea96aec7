/*
 * Creates the Centri and Proprieta tables in PostgreSQL as an EF Core migration and records the
 * entity model that results. Up builds both tables with the same audit and soft-delete columns
 * plus their own data columns, each keyed on a uuid Id, and Down drops them again.
 * BuildTargetModel describes the full model after this migration, which EF compares against the
 * next model change to generate the following migration; it also maps a third aggregate, Veicolo,
 * to Veicoli. Structured values such as UserInfo, Recapito and the Maybe wrappers are stored as
 * jsonb columns.
 */
using System;
using Priberex.DddInfrastructure.Core;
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
    /// The DbContext attribute binds this migration to CentroServiziDbContext, and EF orders
    /// migrations by the id string in the Migration attribute, writing it to the history table once
    /// applied, so changing it makes EF treat this as a different migration.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20200812091141_y21")]
    public class CreateCentriAndProprietaTables : Migration
    {
        /// <summary>
        /// Runs when the database is migrated forward past this migration; the two tables are
        /// independent, so their creation order does not matter.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // IdProprieta is a plain uuid with no foreign key or index, so the database does not
            // check that it matches a Proprieta row.
            migrationBuilder.CreateTable(
                name: "Centri",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    Deleted  = table.Column<bool>(nullable: false),
                    Version  = table.Column<decimal>(nullable: false),
                    CreationDate  = table.Column<ZonedDateTime>(nullable: false),
                    CreatedBy  = table.Column<UserInfo>(type: "jsonb", nullable: false),
                    LastModifiedDate  = table.Column<ZonedDateTime>(nullable: false),
                    LastModifiedBy  = table.Column<UserInfo>(type: "jsonb", nullable: false),
                    DeletedDate  = table.Column<Maybe<ZonedDateTime>>(type: "jsonb", nullable: false),
                    DeletedBy  = table.Column<Maybe<UserInfo>>(type: "jsonb", nullable: false),
                    IdProprieta = table.Column<Guid>(nullable: false),
                    CodiceCentro = table.Column<string>(nullable: false),
                    Recapito = table.Column<Recapito>(type: "jsonb", nullable: false)
                },
                constraints: table => { table.PrimaryKey("PK_Centri", x => x.Id); });

            // Shares the audit, version and soft-delete columns of Centri; only the last three
            // columns are specific to this table.
            migrationBuilder.CreateTable(
                name: "Proprieta",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    Deleted  = table.Column<bool>(nullable: false),
                    Version  = table.Column<decimal>(nullable: false),
                    CreationDate  = table.Column<ZonedDateTime>(nullable: false),
                    CreatedBy  = table.Column<UserInfo>(type: "jsonb", nullable: false),
                    LastModifiedDate  = table.Column<ZonedDateTime>(nullable: false),
                    LastModifiedBy  = table.Column<UserInfo>(type: "jsonb", nullable: false),
                    DeletedDate  = table.Column<Maybe<ZonedDateTime>>(type: "jsonb", nullable: false),
                    DeletedBy  = table.Column<Maybe<UserInfo>>(type: "jsonb", nullable: false),
                    CodiceProprieta = table.Column<string>(nullable: false),
                    PartitaIva = table.Column<string>(nullable: false),
                    RagioneSociale = table.Column<string>(nullable: false)
                },
                constraints: table => { table.PrimaryKey("PK_Proprieta", x => x.Id); });
        }

        /// <summary>
        /// Runs when the database is reverted to the migration before this one. No foreign key
        /// links the two tables, so either can be dropped first.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable("Centri");

            migrationBuilder.DropTable("Proprieta");
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // PostgreSQL truncates identifiers longer than 63 bytes, and that limit lets EF
            // shorten generated names to fit. The identity strategy applies only to integer keys,
            // so it governs none of the uuid keys here.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy",
                    NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Property order in this snapshot is alphabetical after Id and does not need to match
            // the column order used in Up.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
            {
                b
                    .Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b
                    .Property<string>("CodiceCentro")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("CodiceCentro");

                b
                    .Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // PostgreSQL timestamp with time zone keeps only the instant, not the zone, so the
                // zone part of a ZonedDateTime is not stored in this column.
                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                // The column is required even though the value is a Maybe, so an empty Maybe must
                // still be written as JSON content rather than as SQL NULL.
                b
                    .Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b
                    .Property<Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Holds the Proprieta Id for this Centro; the snapshot declares no relationship,
                // so EF neither joins on it nor cascades deletes.
                b
                    .Property<Guid>("IdProprieta")
                    .HasColumnType("uuid")
                    .HasColumnName("IdProprieta");

                b
                    .Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                b
                    .Property<Recapito>("Recapito")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // As a concurrency token, the Version loaded with the entity is added to the WHERE
                // clause of each UPDATE and DELETE; if another writer changed it first, no row
                // matches and SaveChanges throws a concurrency exception. numeric(20,0) holds up
                // to 20 digits, enough for 18446744073709551615.
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                // Id alone is the primary key, matching PK_Centri created in Up.
                b.HasKey("Id");

                // Maps the Centro aggregate onto the Centri table created in Up.
                b.ToTable("Centri");
            });

            // Proprieta follows the same pattern as Centro, with the same jsonb audit columns and
            // the same Version concurrency token.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta", b =>
            {
                b
                    .Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b
                    .Property<string>("CodiceProprieta")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("CodiceProprieta");

                b
                    .Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b
                    .Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b
                    .Property<Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b
                    .Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // Mapped as unbounded text, so any length or format check on PartitaIva has to
                // happen before the value reaches the database.
                b
                    .Property<string>("PartitaIva")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("PartitaIva");

                b
                    .Property<string>("RagioneSociale")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("RagioneSociale");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("Proprieta");
            });

            // Veicolo uses the same audit, soft-delete and Version columns as the other two
            // aggregates, and adds optional jsonb data and two uuid references.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
            {
                b
                    .Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // CodiceErp, Driver and Gestore are optional values held in required jsonb
                // columns, like DeletedBy and DeletedDate.
                b
                    .Property<Maybe<CodiceEsterno>>("CodiceErp")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b
                    .Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b
                    .Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b
                    .Property<Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b
                    .Property<Maybe<AnagraficaPersona>>("Driver")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b
                    .Property<Maybe<AnagraficaGestore>>("Gestore")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // IdCliente and IdProprieta are plain uuid references with no relationship
                // declared, so nothing in this model checks them against other tables.
                b
                    .Property<Guid>("IdCliente")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCliente");

                b
                    .Property<Guid>("IdProprieta")
                    .HasColumnType("uuid")
                    .HasColumnName("IdProprieta");

                b
                    .Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                b
                    .Property<string>("Targa")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Targa");

                // TipoCliente is stored as required text, so whatever values the domain allows for
                // it are not limited at the column level.
                b
                    .Property<string>("TipoCliente")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("TipoCliente");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                // Maps Veicolo to Veicoli; this snapshot entry is part of the model EF compares
                // against, separate from the tables that Up creates.
                b.ToTable("Veicoli");
            });
        }
    }
}
