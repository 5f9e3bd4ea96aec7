using System;
using System.Collections.Generic;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20200818160914_y35")]
    public class CentroServiziSchemaUpdate2 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Cognome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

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

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    b.Property<string>("Ruolo")
                        .IsRequired()
                        .HasColumnType("character varying(1)")
                        .HasMaxLength(1)
                        .HasColumnName("Ruolo");

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("character varying(1)")
                        .HasMaxLength(1)
                        .HasColumnName("Stato");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Addetti");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("CodiceCentro")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("CodiceCentro");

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

                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<Recapito>("Recapito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Centri");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<Maybe<AnagraficaClienteB2B>>("AnagraficaB2B")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaClienteB2C>>("AnagraficaB2C")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<CodiceEsterno>>("CodiceEsterno")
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

                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("character varying(3)")
                        .HasMaxLength(3)
                        .HasColumnName("Tipo");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Clienti");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneCentro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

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

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<int>("NumeroGiorniFuturi")
                        .HasColumnType("integer");

                    b.Property<int>("NumeroGiorniPassati")
                        .HasColumnType("integer");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ConfigurazioniCentro");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

                    b.Property<bool>("ControlloOpzionale")
                        .HasColumnType("boolean");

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

                    b.Property<EsitoNegativoModelloControlloMasterCheck>("EsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ModelloValoreControlloMasterCheck>("EsitoPositivo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Stato");

                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliControlloMasterCheck");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloServizio", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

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

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    b.Property<Maybe<Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    b.Property<decimal>("PrezzoUnitario")
                        .HasColumnType("numeric")
                        .HasColumnName("PrezzoUnitario");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliServizio");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.PacchettoServizi", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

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

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    b.Property<Maybe<Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    b.Property<IReadOnlyCollection<Identity>>("Servizi")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("PacchettiServizi");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Ponte", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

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

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("character varying(1)")
                        .HasMaxLength(1)
                        .HasColumnName("Stato");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Ponti");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("CodiceProprieta")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("CodiceProprieta");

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

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("PartitaIva")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("PartitaIva");

                    b.Property<string>("RagioneSociale")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("RagioneSociale");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Proprieta");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<Maybe<Appuntamento>>("Appuntamento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Note>>("Commento")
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

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Guid>("IdCliente")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCliente");

                    b.Property<Maybe<Identity>>("IdVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<IspezioneVeicolo>>("InformazioniVeicolo")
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

                    b.ToTable("SchedeDiLavoro");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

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

                    b.Property<Maybe<Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Stato");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("TemplateMasterCheck");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<Maybe<CodiceEsterno>>("CodiceEsterno")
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

                    b.Property<Maybe<AnagraficaPersona>>("Driver")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaGestore>>("Gestore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdCliente")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCliente");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Targa")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Targa");

                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasColumnType("character varying(3)")
                        .HasMaxLength(3)
                        .HasColumnName("TipoCliente");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Veicoli");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<Maybe<CodiceEsterno>>("CodiceEsterno")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Identity>>("IdModelloServizio")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    b.Property<string>("Origine")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Origine");

                    b.Property<decimal>("PrezzoUnitario")
                        .HasColumnType("numeric")
                        .HasColumnName("PrezzoUnitario");

                    b.Property<decimal>("Quantita")
                        .HasColumnType("numeric")
                        .HasColumnName("Quantita");

                    b.Property<Guid>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Tipo");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("Lavori");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("Lavori")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
    }
}
