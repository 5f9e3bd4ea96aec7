/*
 * Adds a point to the migration history without changing the schema. Up and Down are empty, so
 * applying or reverting it only adds or removes its id in the history table. BuildTargetModel
 * describes the same Veicolo mapping as VeicoloTableSetup, with both owned identities still on
 * their convention column names. RenameIdProprietaValueColumn starts from this state and renames
 * the IdProprieta column.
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
    /// Its id sorts between the _y12 and _y14 ids, so EF Core runs it after VeicoloTableSetup and
    /// before RenameIdProprietaValueColumn.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20200811154408_y13")]
    public class VeicoloModelResync : Migration
    {
        /// <summary>
        /// Issues no SQL, so Veicoli keeps exactly the shape the previous migration left.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {

        }

        /// <summary>
        /// Also empty, so reverting it removes only the history entry.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }

        /// <summary>
        /// Holds the target model after this migration; EF Core reads it and does not execute it.
        /// Veicolo is configured in two Entity calls that EF Core merges: scalar columns first,
        /// owned types second.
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

                    // IsRequired makes these jsonb columns NOT NULL, so even a Maybe-typed
                    // property must be stored as a JSON value and never as SQL NULL.
                    b.Property<Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Creation and modification dates use native timestamp with time zone columns.
                    // DeletedDate is wrapped in Maybe and goes to jsonb instead.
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

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Veicoli");
                });
            
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    // Each owned type is split onto the Veicoli row. VeicoloId is both its key and
                    // its foreign key back to Veicolo, so the owner and the owned value share one
                    // row.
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

                            // There is no column name here, so the column is named by convention
                            // as navigation plus property: IdProprieta + Value gives
                            // IdProprieta_Value. RenameIdProprietaValueColumn later changes this
                            // name.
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

                            // Targa's Valore and, further down, TipoCliente's Codice get explicit
                            // names. Their columns are therefore Targa and TipoCliente rather than
                            // Targa_Valore and TipoCliente_Codice, and both are NOT NULL text.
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
