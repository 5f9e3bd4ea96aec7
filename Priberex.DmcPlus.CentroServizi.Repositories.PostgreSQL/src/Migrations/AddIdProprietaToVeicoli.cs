/*
 * Adds a NOT NULL uuid column IdProprieta to the existing Veicoli table and drops it again on
 * rollback. BuildTargetModel records the Veicolo mapping after this step: the base audit and
 * soft-delete columns plus IdProprieta. By Migration id it sorts between the step that creates
 * Veicoli and the one that adds CodiceErp, Driver, Gestore and IdCliente, so it relies on the
 * table already existing.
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
    [Migration("20200810160604_y2")]
    public class AddIdProprietaToVeicoli : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The default is what lets PostgreSQL add a NOT NULL column to a table that may
            // already hold rows; each existing row receives Guid.Empty.
            migrationBuilder.AddColumn<Guid>(
                name: "IdProprieta",
                table: "Veicoli",
                nullable: false,
                defaultValue: Guid.Empty);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back to before this step with EF Core first undoes the later migration,
            // because Down steps run in reverse id order. The dropped IdProprieta values are lost.
            migrationBuilder.DropColumn(
                name: "IdProprieta",
                table: "Veicoli");
        }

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

                    // IdProprieta has no IsRequired call because Guid is a non-nullable value type
                    // and is therefore required already.
                    b.Property<Guid>("IdProprieta")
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

                    b.ToTable("Veicoli");
                });
#pragma warning restore 612, 618
        }
    }
}
