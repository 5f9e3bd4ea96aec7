/*
 * Creates the Veicoli table that later migrations extend, with a uuid key, a Deleted flag, a
 * numeric Version and audit columns for creation, last change and deletion. Who made a change is
 * stored as jsonb. The deletion date and user are also jsonb, wrapped in Maybe, so a row that
 * isn't deleted still holds a NOT NULL value there. Down drops the whole table, and
 * BuildTargetModel records the matching Veicolo mapping.
 */
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using NodaTime;
using System;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20200810155933_y1")]
    public class CreateVeicoliTable : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // No column defaults are given because the table starts empty. Every column is NOT
            // NULL, so each insert must provide a value for all of them.
            migrationBuilder.CreateTable(
                name: "Veicoli",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    Deleted = table.Column<bool>(nullable: false),
                    Version = table.Column<decimal>(nullable: false),
                    CreationDate = table.Column<ZonedDateTime>(nullable: false),
                    CreatedBy = table.Column<UserInfo>(type: "jsonb", nullable: false),
                    LastModifiedDate = table.Column<ZonedDateTime>(nullable: false),
                    LastModifiedBy = table.Column<UserInfo>(type: "jsonb", nullable: false),
                    DeletedDate = table.Column<Maybe<ZonedDateTime>>(type: "jsonb", nullable: false),
                    DeletedBy = table.Column<Maybe<UserInfo>>(type: "jsonb", nullable: false)
                },
                constraints: table =>
                {
                    // The primary key constraint is named PK_Veicoli explicitly; HasKey("Id") in
                    // the target model describes the same key.
                    table.PrimaryKey("PK_Veicoli", x => x.Id);
                });
        }

        /// <summary>
        /// Dropping the table deletes every vehicle row with it. On a table that later migrations
        /// have widened this only runs after their Down steps, which EF Core executes first when
        /// rolling back.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "Veicoli");
        }

        /// <summary>
        /// Up leaves the store types of CreationDate, LastModifiedDate and Version to the
        /// provider's mappings, while the target model below names them: timestamp with time zone
        /// and numeric(20,0).
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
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

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Veicoli");
                });
#pragma warning restore 612, 618
        }
    }
}
