/*
 * Comes first by id of the three Veicolo migrations, and its Up and Down run no SQL, so applying
 * or reverting it only adds or removes its history entry. BuildTargetModel describes Veicoli as
 * one table keyed by a uuid Id. Its user and Maybe-wrapped values sit in jsonb columns, Version is
 * a numeric concurrency token, and four owned values are flattened into the same row.
 * VeicoloModelResync repeats this model unchanged.
 */
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using System;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// Its id sorts before the _y13 and _y14 ids, so EF Core applies it before VeicoloModelResync
    /// and RenameIdProprietaValueColumn.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20200811154334_y12")]
    public class VeicoloTableSetup : Migration
    {
        /// <summary>
        /// Issues no SQL, so it neither creates nor alters Veicoli; applying it changes only the
        /// history table.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {

        }

        /// <summary>
        /// Also empty, so rolling back leaves every column in place.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }

        /// <summary>
        /// Holds the model state that EF Core reads as this migration's target. It is built, not
        /// executed against the database.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Identity-by-default is the model-wide strategy for generated integer columns. 63 is
            // PostgreSQL's identifier length limit, and EF Core shortens generated names that go
            // past it.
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

                    // UserInfo values are kept whole in NOT NULL jsonb columns for CreatedBy and
                    // LastModifiedBy, and, wrapped in Maybe, for DeletedBy.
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

                    // EF Core adds the original Version to the WHERE clause of each UPDATE and
                    // DELETE. If no row matches, it throws a concurrency exception instead of
                    // overwriting. numeric(20,0) fits whole numbers of up to 20 digits.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Veicoli");
                });
            
            // This second configuration pass on the same entity adds the owned types, and EF Core
            // merges it with the first.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    // OwnsOne maps the value into Veicoli itself, with VeicoloId as both the key
                    // and the foreign key to the owning vehicle.
                    b.OwnsOne("Priberex.DddInfrastructure.Core.Identity", "IdCliente", b1 =>
                        {
                            b1.Property<Guid>("VeicoloId")
                                .HasColumnType("uuid");

                            // Without HasColumnName the column takes the convention name
                            // navigation_property, here IdCliente_Value. The same rule gives
                            // IdProprieta_Value below.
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

                            b1.Property<Guid>("Value")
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

                            // Explicit names put Targa's Valore and TipoCliente's Codice in the
                            // columns Targa and TipoCliente, both NOT NULL text.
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
