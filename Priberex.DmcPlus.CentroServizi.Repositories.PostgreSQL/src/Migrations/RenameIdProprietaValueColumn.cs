/*
 * Renames the Veicoli column that holds the Value of the owned IdProprieta identity from
 * IdProprieta_Value to IdProprieta, keeping the data in place. Up performs the rename and Down
 * undoes it. BuildTargetModel restates the whole Veicolo mapping as it stands after Up, and
 * differs from VeicoloModelResync's model only in the explicit IdProprieta column name. It expects
 * the column to still carry its convention name when it runs.
 */
using System;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// DbContext ties the migration to CentroServiziDbContext. EF Core applies migrations in
    /// ascending id order, and this id sorts after the _y13 one, so it runs after
    /// VeicoloModelResync.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20200811154434_y14")]
    public class RenameIdProprietaValueColumn : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // RenameColumn keeps the existing rows and values. It fails if Veicoli has no
            // IdProprieta_Value column, for example on a schema that has already been renamed.
            migrationBuilder.RenameColumn(
                name: "IdProprieta_Value",
                table: "Veicoli",
                newName: "IdProprieta");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses Up exactly, so after a rollback the owned IdProprieta value is read again
            // from IdProprieta_Value, the name the earlier models expect.
            migrationBuilder.RenameColumn(
                name: "IdProprieta",
                table: "Veicoli",
                newName: "IdProprieta_Value");
        }

        /// <summary>
        /// Holds the model after Up, which EF Core reads as this migration's target model; it
        /// issues no SQL. The two Entity calls on the same type are merged into one configuration.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Sets model-wide values. Identity-by-default is the strategy for generated integer
            // columns. 63 matches PostgreSQL's identifier limit, and EF Core shortens generated
            // names that go past it.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                b.Property<Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<NodaTime.ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Domain.Model.ValueObjects.AnagraficaPersona>>("Driver")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Domain.Model.ValueObjects.AnagraficaGestore>>("Gestore")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // EF Core puts the original Version value in the WHERE clause of each UPDATE and
                // DELETE. If no row matches, it raises a concurrency exception instead of
                // overwriting. numeric(20,0) holds whole numbers of up to 20 digits.
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("Veicoli");
            });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
            {
                // IdCliente has no explicit column name, so its Value keeps the convention name,
                // which joins the navigation and the property: IdCliente + Value gives
                // IdCliente_Value.
                b.OwnsOne("Priberex.DddInfrastructure.Core.Identity", "IdCliente", b1 =>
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

                b.OwnsOne("Priberex.DddInfrastructure.Core.Identity", "IdProprieta", b1 =>
                {
                    b1.Property<Guid>("VeicoloId")
                        .HasColumnType("uuid");

                    // This name matches the column left by Up. Without it the model would still
                    // expect IdProprieta_Value and would not agree with the renamed column.
                    b1.Property<Guid>("Value")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b1.HasKey("VeicoloId");

                    b1.ToTable("Veicoli");

                    b1.WithOwner()
                        .HasForeignKey("VeicoloId");
                });

                b.OwnsOne("Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Targa", "Targa", b1 =>
                {
                    b1.Property<Guid>("VeicoloId")
                        .HasColumnType("uuid");

                    // Targa's Valore is stored in a NOT NULL text column named Targa rather than
                    // Targa_Valore.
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
