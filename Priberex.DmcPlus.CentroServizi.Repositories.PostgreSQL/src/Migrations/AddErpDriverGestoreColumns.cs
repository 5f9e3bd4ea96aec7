/*
 * Extends the Veicoli table with four columns: three jsonb columns holding optional values
 * (CodiceErp, Driver, Gestore) and a uuid IdCliente. Up adds them, Down drops the same four, and
 * BuildTargetModel records the full Veicolo mapping as it stands once Up has run. EF Core applies
 * migrations in order of their Migration id. This one therefore runs after the step that adds
 * IdProprieta, and that column already appears in the target model here.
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
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20200810161115_y3")]
    public class AddErpDriverGestoreColumns : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // These jsonb columns are NOT NULL, so rows that already exist get an empty Maybe from
            // the default; empty Maybe values are expected rather than NULL.
            migrationBuilder.AddColumn<Maybe<CodiceEsterno>>(
                name: "CodiceErp",
                table: "Veicoli",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");

            migrationBuilder.AddColumn<Maybe<AnagraficaPersona>>(
                name: "Driver",
                table: "Veicoli",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");

            migrationBuilder.AddColumn<Maybe<AnagraficaGestore>>(
                name: "Gestore",
                table: "Veicoli",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");

            // IdCliente is NOT NULL, and PostgreSQL refuses to add such a column to a table that
            // already has rows unless a default is given, so every existing row receives
            // Guid.Empty.
            migrationBuilder.AddColumn<Guid>(
                name: "IdCliente",
                table: "Veicoli",
                nullable: false,
                defaultValue: Guid.Empty);
        }

        /// <summary>
        /// Reverses Up by dropping the four columns. Whatever was stored in them is lost, and
        /// running Up again only restores the defaults, not the old values.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "CodiceErp",
                table: "Veicoli");

            migrationBuilder.DropColumn(
                name: "Driver",
                table: "Veicoli");

            migrationBuilder.DropColumn(
                name: "Gestore",
                table: "Veicoli");

            migrationBuilder.DropColumn(
                name: "IdCliente",
                table: "Veicoli");
        }

        /// <summary>
        /// Describes the Veicolo entity as mapped after Up has run. A change to Up that isn't
        /// mirrored here leaves the two describing different tables.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // MaxIdentifierLength 63 matches PostgreSQL's limit on identifier length, so the names
            // EF Core builds for keys and indexes are shortened to fit.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // IsRequired here mirrors nullable: false in Up for CodiceErp, Driver and
                    // Gestore.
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
                        .HasColumnType("uuid");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Version is a concurrency token: EF Core adds its original value to the WHERE
                    // clause of UPDATE and DELETE, and a statement that matches no row raises a
                    // concurrency exception. numeric(20,0) holds up to 20 whole digits, e.g.
                    // 18446744073709551615, the largest 64-bit unsigned value.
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
