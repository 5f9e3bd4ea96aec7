/*
 * Changes the nullability of two vehicle reference columns in the Veicoli table and records the
 * model that results. Up makes IdCliente nullable and IdProprieta required. Down restores the
 * reverse, undoing each step in the opposite order. BuildTargetModel describes the model as it
 * stands once Up has run, and the tooling compares against it when the next migration is produced.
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

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20200811142025_y10")]
    public class y10 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping NOT NULL on IdCliente lets a row exist without a client, and existing
            // values stay as they are.
            migrationBuilder.AlterColumn<Guid>(
                name: "IdCliente",
                table: "Veicoli",
                nullable: true,
                oldClrType: typeof(Guid),
                oldType: "uuid");

            // Setting NOT NULL on IdProprieta needs every existing row to hold a value in that
            // column, because PostgreSQL rejects the change if any row is still null there.
            migrationBuilder.AlterColumn<Guid>(
                name: "IdProprieta",
                table: "Veicoli",
                nullable: false,
                oldClrType: typeof(Guid),
                oldType: "uuid",
                oldNullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AlterColumn<Guid>(
                name: "IdProprieta",
                table: "Veicoli",
                type: "uuid",
                nullable: true,
                oldClrType: typeof(Guid));

            // Making IdCliente NOT NULL again fails if rows written after Up left it null, so
            // those rows must be filled before rolling back.
            migrationBuilder.AlterColumn<Guid>(
                name: "IdCliente",
                table: "Veicoli",
                type: "uuid",
                nullable: false,
                oldClrType: typeof(Guid),
                oldNullable: true);
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // These settings apply to the whole model: hi-lo sequences become the default value
            // generation strategy, and names are bounded by PostgreSQL's 63-character identifier
            // limit.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SequenceHiLo)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Maybe-wrapped and structured values are stored as jsonb columns marked
                    // required, so the database column itself never holds SQL null.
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

                    // DeletedDate goes to jsonb because it is wrapped in Maybe, unlike
                    // CreationDate and LastModifiedDate, which map directly to timestamp with time
                    // zone.
                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaPersona>>("Driver")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaGestore>>("Gestore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // In this model IdProprieta is a plain Guid column, while IdCliente is an
                    // owned Identity further down, and y11 turns IdProprieta into an owned
                    // Identity as well.
                    b.Property<Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // As a concurrency token, Version goes into the WHERE clause of updates and
                    // deletes, so a row changed elsewhere makes the save affect zero rows and EF
                    // raises a concurrency exception.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Veicoli");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    // Owned types share the Veicoli table with their owner, and VeicoloId is both
                    // their key and their foreign key to Veicolo.Id, so each vehicle row carries
                    // at most one of each owned value.
                    b.OwnsOne("Priberex.DddInfrastructure.Core.Identity", "IdCliente", b1 =>
                        {
                            b1.Property<Guid>("VeicoloId")
                                .HasColumnType("uuid");

                            // Identity.Value is mapped explicitly onto the existing IdCliente
                            // column, which is why Up can alter that column in place.
                            b1.Property<Guid>("Value")
                                .HasColumnName("IdCliente")
                                .HasColumnType("uuid");

                            b1.HasKey("VeicoloId");

                            b1.ToTable("Veicoli");

                            b1.WithOwner()
                                .HasForeignKey("VeicoloId");
                        });

                    // Targa.Valore and TipoCliente.Codice are likewise given single columns named
                    // after their navigations, Targa and TipoCliente, and both are required text.
                    b.OwnsOne("Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Targa", "Targa", b1 =>
                        {
                            b1.Property<Guid>("VeicoloId")
                                .HasColumnType("uuid");

                            b1.Property<string>("Valore")
                                .IsRequired()
                                .HasColumnName("Targa")
                                .HasColumnType("text");

                            b1.HasKey("VeicoloId");

                            b1.ToTable("Veicoli");

                            b1.WithOwner()
                                .HasForeignKey("VeicoloId");
                        });

                    b.OwnsOne("Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.TipoCliente", "TipoCliente", b1 =>
                        {
                            b1.Property<Guid>("VeicoloId")
                                .HasColumnType("uuid");

                            b1.Property<string>("Codice")
                                .IsRequired()
                                .HasColumnName("TipoCliente")
                                .HasColumnType("text");

                            b1.HasKey("VeicoloId");

                            b1.ToTable("Veicoli");

                            b1.WithOwner()
                                .HasForeignKey("VeicoloId");
                        });
                });
#pragma warning restore 612, 618
        }
    }
}
