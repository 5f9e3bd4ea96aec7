/*
 * Restructures how the Veicoli table stores its client and owner ids so that both become owned
 * Identity values. Up discards the old IdProprieta column, carries the IdCliente values over under
 * the name IdProprieta_Value, and adds an empty, nullable IdCliente_Value. Down drops
 * IdCliente_Value, renames the column back and recreates IdProprieta. BuildTargetModel records the
 * model after Up, in which both ids are owned Identity objects with no explicit column names.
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
    [Migration("20200811142439_y11")]
    public class y11 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Whatever IdProprieta held is lost here, and only the former IdCliente data survives
            // the migration.
            migrationBuilder.DropColumn(
                name: "IdProprieta",
                table: "Veicoli");

            // Renaming keeps the existing values, so after Up each row's IdProprieta_Value holds
            // what was its IdCliente, including the nulls allowed since y10.
            migrationBuilder.RenameColumn(
                name: "IdCliente",
                table: "Veicoli",
                newName: "IdProprieta_Value");

            // The new IdCliente_Value column is nullable, so existing rows get null in it and no
            // default value is needed.
            migrationBuilder.AddColumn<Guid>(
                name: "IdCliente_Value",
                table: "Veicoli",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back drops IdCliente_Value together with any ids written to it after Up.
            migrationBuilder.DropColumn(
                name: "IdCliente_Value",
                table: "Veicoli");

            // Renaming puts the values back under IdCliente, matching the y10 schema, where that
            // column is nullable.
            migrationBuilder.RenameColumn(
                name: "IdProprieta_Value",
                table: "Veicoli",
                newName: "IdCliente");

            // A NOT NULL column added to a table that already has rows needs a default to fill
            // them, so every row gets the same value given here and not the owner id it had before
            // Up.
            migrationBuilder.AddColumn<Guid>(
                name: "IdProprieta",
                table: "Veicoli",
                type: "uuid",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));
        }

        /// <summary>
        /// Compared with the y10 model, IdProprieta is no longer a scalar property and both ids are
        /// owned Identity objects, while the other columns are unchanged.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SequenceHiLo)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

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

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaPersona>>("Driver")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaGestore>>("Gestore")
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

                    b.ToTable("Veicoli");
                });

            // This is table splitting again: each owned type is keyed by VeicoloId, which is also
            // its foreign key to the owning vehicle, and it is stored in Veicoli alongside the
            // vehicle.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    b.OwnsOne("Priberex.DddInfrastructure.Core.Identity", "IdCliente", b1 =>
                        {
                            b1.Property<Guid>("VeicoloId")
                                .HasColumnType("uuid");

                            // With no HasColumnName, EF names the column after the navigation and
                            // the property joined by an underscore, so IdCliente.Value becomes
                            // IdCliente_Value, the column Up creates.
                            b1.Property<Guid>("Value")
                                .HasColumnType("uuid");

                            b1.HasKey("VeicoloId");

                            b1.ToTable("Veicoli");

                            b1.WithOwner()
                                .HasForeignKey("VeicoloId");
                        });

                    // IdProprieta is now an owned Identity instead of a Guid property, and by the
                    // same rule its Value maps to IdProprieta_Value, the column Up renames into
                    // place.
                    b.OwnsOne("Priberex.DddInfrastructure.Core.Identity", "IdProprieta", b1 =>
                        {
                            b1.Property<Guid>("VeicoloId")
                                .HasColumnType("uuid");

                            b1.Property<Guid>("Value")
                                .HasColumnType("uuid");

                            b1.HasKey("VeicoloId");

                            b1.ToTable("Veicoli");

                            b1.WithOwner()
                                .HasForeignKey("VeicoloId");
                        });

                    // Targa and TipoCliente keep their explicit column names, so Up and Down leave
                    // them untouched.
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
