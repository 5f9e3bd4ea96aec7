using System;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20200811141901_y9")]
    partial class AlterIdProprietaColumnToUuid
    {
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid")
;

                    b.Property<Maybe<CodiceEsterno>>("CodiceErp")
                        .IsRequired()
                        .HasColumnType("jsonb")
;

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb")
;

                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone")
;

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean")
;

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb")
;

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb")
;

                    b.Property<Maybe<AnagraficaPersona>>("Driver")
                        .IsRequired()
                        .HasColumnType("jsonb")
;

                    b.Property<Maybe<AnagraficaGestore>>("Gestore")
                        .IsRequired()
                        .HasColumnType("jsonb")
;

                    b.Property<Guid>("IdCliente")
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid")
;

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb")
;

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone")
;

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)")
;

                    b.HasKey("Id");

                    b.ToTable("Veicoli");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    b.OwnsOne("Priberex.DddInfrastructure.Core.Identity", "IdProprieta", b1 =>
                        {
                            b1.Property<Guid>("VeicoloId")
                                .HasColumnType("uuid");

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
