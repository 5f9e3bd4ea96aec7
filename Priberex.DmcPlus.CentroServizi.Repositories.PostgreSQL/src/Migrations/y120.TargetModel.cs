using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;
using System.Collections.Generic;
using NodaTime;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    partial class y120
    {
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .UseIdentityByDefaultColumns()
                .HasAnnotation("Relational:MaxIdentifierLength", 63)
                .HasAnnotation("ProductVersion", "5.0.0");

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Cognome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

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

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<string>("Ruolo")
                        .IsRequired()
                        .HasMaxLength(1)
                        .HasColumnType("character varying(1)")
                        .HasColumnName("Ruolo");

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasMaxLength(1)
                        .HasColumnType("character varying(1)")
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

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Email>>("Email")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("EscludiDalleEsportazioni")
                        .HasColumnType("boolean");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("NomeErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Recapito>("Recapito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("Telefono")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.HasIndex("CodiceCentro");

                    b.HasIndex("IdProprieta");

                    b.ToTable("Centri");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaClienteB2B>>("AnagraficaB2B")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaClienteB2C>>("AnagraficaB2C")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("CrmVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("ErpVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.InformativaPrivacy>("InformativaPrivacy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnType("character varying(3)")
                        .HasColumnName("Tipo");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.HasIndex("CodiceCrm")
                        .HasMethod("gin");

                    b.HasIndex("CodiceErp")
                        .HasMethod("gin");

                    b.HasIndex("IdProprieta");

                    b.ToTable("Clienti");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneCentro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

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

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<int>("NumeroGiorniFuturi")
                        .HasColumnType("integer");

                    b.Property<int>("NumeroGiorniPassati")
                        .HasColumnType("integer");

                    b.Property<bool>("PermettiAssegnazioneLavoriAccettatori")
                        .HasColumnType("boolean");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ConfigurazioniCentro");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneSistema", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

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

                    b.Property<Guid>("IdTemplateMasterCheckPredefinito")
                        .HasColumnType("uuid")
                        .HasColumnName("IdTemplateMasterCheckPredefinito");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Lingua")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Lingua");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ConfigurazioniSistema");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.LongRunningOperation", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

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

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.LocalDateTime>>("EndDateTime")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<string>("ParametersJson")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("ParametersType")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("ParametersType");

                    b.Property<string>("Result")
                        .IsRequired()
                        .HasMaxLength(2)
                        .HasColumnType("character varying(2)")
                        .HasColumnName("Result");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.LocalDateTime>>("StartDateTime")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Status")
                        .IsRequired()
                        .HasMaxLength(1)
                        .HasColumnType("character varying(1)")
                        .HasColumnName("Status");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("LongRunningOperations");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MarcaPneumatico", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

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

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<int>("Ordine")
                        .HasColumnType("integer");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("MarchePneumatici");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<bool>("ChilometriValidati")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ControlloFreni>("ControlloFreni")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ControlloLampade>("ControlloLampade")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ControlloPneumatici>("ControlloPneumatici")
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

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.FirmaAddetto>>("FirmaPrimaValidazione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.FirmaAddetto>>("FirmaUltimaValidazione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.FirmaAddetto>>("FirmaValidazioneChilometri")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdSchedaDiLavoro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdSchedaDiLavoro");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Validato")
                        .HasColumnType("boolean");

                    b.Property<bool>("ValidatoConErrori")
                        .HasColumnType("boolean");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("MasterCheck");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<string>("CategoriaLavoro")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("CategoriaLavoro");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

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

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("MostraNonVerificabile")
                        .HasColumnType("boolean");

                    b.Property<bool>("MostraPulsantiSiNo")
                        .HasColumnType("boolean");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<bool>("NonModificabile")
                        .HasColumnType("boolean");

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Stato");

                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Tipo");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloValoreControlloMasterCheck>>("Valore")
                        .IsRequired()
                        .HasColumnType("jsonb");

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

                    b.Property<bool>("CambioStagionale")
                        .HasColumnType("boolean");

                    b.Property<string>("CategoriaLavoro")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("CategoriaLavoro");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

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

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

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

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<System.Collections.Immutable.ImmutableList<Priberex.DddInfrastructure.Core.Identity>>("Servizi")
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

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasMaxLength(1)
                        .HasColumnType("character varying(1)")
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

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Appuntamento>>("Appuntamento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("CambioStagionale")
                        .HasColumnType("boolean");

                    b.Property<bool>("CambioStagionaleGestito")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("CrmVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.YearMonth>>("DataProssimaRevisione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.LocalDateTime>>("DataTermine")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("ErpVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.FirmaAddetto>>("FirmaPrimoSalvataggio")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.FirmaAddetto>>("FirmaSpostamentoInConsegna")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.FirmaAddetto>>("FirmaSpostamentoInTerminati")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.FirmaAddetto>>("FirmaSpostamentoInVeicoliDaFare")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Guid>("IdCliente")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCliente");

                    b.Property<Guid>("IdTemplateMasterCheck")
                        .HasColumnType("uuid")
                        .HasColumnName("IdTemplateMasterCheck");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("InformativaPrivacyComunicata")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.IspezioneVeicolo>>("IspezioneVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Kilometri>>("KilometriAttuali")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("LavoriEPneumaticiInSolaLettura")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("NoteCliente")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("NoteInterne")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("OrigineErp")
                        .HasColumnType("boolean");

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Stato");

                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnType("character varying(3)")
                        .HasColumnName("TipoCliente");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.TipoVeicolo>>("TipoVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Vendita")
                        .HasColumnType("boolean");

                    b.Property<bool>("VenditaGestita")
                        .HasColumnType("boolean");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.HasIndex("CodiceCrm")
                        .HasMethod("gin");

                    b.HasIndex("CodiceErp")
                        .HasMethod("gin");

                    b.HasIndex("IdCentro");

                    b.HasIndex("IdCliente");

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

                    b.Property<System.Collections.Immutable.ImmutableList<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloControlloTemplateMasterCheck>>("Controlli")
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

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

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

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateModelliServizi", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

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

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<System.Collections.Immutable.ImmutableList<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloServizioTemplateModelliServizi>>("Modelli")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("TemplateModelliServizi");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.UtenteApi", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<bool>("Abilitato")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Culture")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Culture");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Denominazione")
                        .IsRequired()
                        .HasMaxLength(128)
                        .HasColumnType("character varying(128)");

                    b.Property<string>("Email")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Email");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdProprieta")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Password")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Password");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ResetPasswordToken>>("ResetPasswordToken")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.LocalDateTime>>("UltimoAccesso")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Username")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Username");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.HasIndex("Username")
                        .IsUnique();

                    b.ToTable("UtentiApi");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("CrmVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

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

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("ErpVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaGestore>>("Gestore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Guid>("IdCliente")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCliente");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.InformazioniVeicolo>>("Informazioni")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Targa")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Targa");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Tipo");

                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnType("character varying(3)")
                        .HasColumnName("TipoCliente");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.HasIndex("CodiceCrm")
                        .HasMethod("gin");

                    b.HasIndex("CodiceErp")
                        .HasMethod("gin");

                    b.HasIndex("IdCliente");

                    b.HasIndex("IdProprieta");

                    b.HasIndex("Targa");

                    b.ToTable("Veicoli");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("CategoriaControllo")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("CategoriaControllo");

                    b.Property<string>("CategoriaLavoro")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("CategoriaLavoro");

                    b.Property<string>("CodiceControllo")
                        .HasColumnType("text");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoControlloMasterCheck>>("Esito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("MasterCheckId")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("ModelloEsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloValoreControlloMasterCheck>>("ModelloValore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("MostraNonVerificabile")
                        .HasColumnType("boolean");

                    b.Property<bool>("MostraPulsantiSiNo")
                        .HasColumnType("boolean");

                    b.Property<bool>("Obbligatorio")
                        .HasColumnType("boolean");

                    b.Property<int>("Ordine")
                        .HasColumnType("integer");

                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasMaxLength(2)
                        .HasColumnType("character varying(2)")
                        .HasColumnName("Tipo");

                    b.HasKey("Id");

                    b.HasIndex("MasterCheckId");

                    b.ToTable("ControlliMasterCheck");

                    b.HasComment("AutomaticEagerLoading");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<bool>("CambioStagionale")
                        .HasColumnType("boolean");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("CategoriaErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceArticolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<bool>("Eseguito")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.FirmaAddetto>>("FirmaEsecuzione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdModelloLavoro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdPonteAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<int>>("NumeroRigaErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("CodiceArticolo")
                        .HasMethod("gin");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("Lavori");

                    b.HasComment("AutomaticEagerLoading");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAddizionale", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<bool>("Eseguito")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.FirmaAddetto>>("FirmaEsecuzione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdModelloLavoro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdPonteAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdProblemaRilevato")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProblemaRilevato");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("LavoriAddizionali");

                    b.HasComment("AutomaticEagerLoading");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAggiuntoDalTecnico", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<bool>("Eseguito")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.FirmaAddetto>>("FirmaEsecuzione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdModelloLavoro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdPonteAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("LavoriAggiuntiDalTecnico");

                    b.HasComment("AutomaticEagerLoading");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInDeposito", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("Cai")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.DestinazionePneumaticoSmontato>>("Destinazione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("Dot")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdMarca")
                        .HasColumnType("uuid")
                        .HasColumnName("IdMarca");

                    b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.MisuraPneumatico>("Misura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("Modello")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("NomeMarca")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.PosizionePneumatico>>("Posizione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.TipoCerchioPneumatico>>("TipoCerchio")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("Ubicazione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.UsuraPneumatico>>("Usura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Utilizzato")
                        .HasColumnType("boolean");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("PneumaticiInDeposito");

                    b.HasComment("AutomaticEagerLoading");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInUso", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("Cai")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("Dot")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdLavoro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdMarca")
                        .HasColumnType("uuid")
                        .HasColumnName("IdMarca");

                    b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.MisuraPneumatico>("Misura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("Modello")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("NomeMarca")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<bool>("Nuovo")
                        .HasColumnType("boolean");

                    b.Property<string>("Posizione")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Posizione");

                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.UsuraPneumatico>>("Usura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("PneumaticiInUso");

                    b.HasComment("AutomaticEagerLoading");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoSmontato", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("Cai")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<string>("Destinazione")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Destinazione");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("Dot")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdLavoro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdMarca")
                        .HasColumnType("uuid")
                        .HasColumnName("IdMarca");

                    b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.MisuraPneumatico>("Misura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("Modello")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("NomeMarca")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<string>("Posizione")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Posizione");

                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.TipoCerchioPneumatico>>("TipoCerchio")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("Ubicazione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.UsuraPneumatico>>("Usura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("PneumaticiSmontati");

                    b.HasComment("AutomaticEagerLoading");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoVenduto", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("Cai")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("Dot")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdLavoro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdLavoro");

                    b.Property<Guid>("IdMarca")
                        .HasColumnType("uuid")
                        .HasColumnName("IdMarca");

                    b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.MisuraPneumatico>("Misura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("Modello")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Montato")
                        .HasColumnType("boolean");

                    b.Property<string>("NomeMarca")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("PneumaticiVenduti");

                    b.HasComment("AutomaticEagerLoading");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ProblemaRilevato", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("CodiceControllo")
                        .HasColumnType("text");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("DescrizionePosizioneControllo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("DescrizioneTipologiaControllo")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<System.Collections.Immutable.ImmutableList<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.DescrizioneProblemaRilevato>>("DescrizioniProblemiRilevati")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.FirmaAddetto>>("FirmaRisposta")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdControlloMasterCheck")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.PosizioneProblema>>("Posizione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Risposta")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Risposta");

                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<string>("TipoModelloControlloMasterCheck")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("TipoModelloControlloMasterCheck");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.TipologiaPneumatico>>("TipoPneumatico")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("ProblemiRilevati");

                    b.HasComment("AutomaticEagerLoading");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.ClienteView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Cellulare")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Comune")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Denominazione")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Email")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<string>("Provincia")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnType("character varying(3)")
                        .HasColumnName("Tipo");

                    b.HasKey("Id");

                    b.ToView("ViewClienti");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.ExportAddettiCentroView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<List<ExportAddettoView>>("Addetti")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("CodiceCentro")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("RagioneSociale")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.ToView("ViewExportAddettiCentro");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.ExportControlloMasterCheckView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("CodiceControllo")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("CodiceControlloProblema")
                        .HasColumnType("text");

                    b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ControlloFreni>("ControlloFreni")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ControlloLampade>("ControlloLampade")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ControlloPneumatici>("ControlloPneumatici")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.LocalDate?>("DataAppuntamento")
                        .HasColumnType("date");

                    b.Property<NodaTime.LocalDate?>("DataChiusura")
                        .HasColumnType("date");

                    b.Property<string>("DescrizioneControllo")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoControlloMasterCheck>>("EsitoControllo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Guid>("IdControlloMasterCheck")
                        .HasColumnType("uuid")
                        .HasColumnName("IdControlloMasterCheck");

                    b.Property<Guid>("IdMasterCheck")
                        .HasColumnType("uuid")
                        .HasColumnName("IdMasterCheck");

                    b.Property<Guid>("IdSchedaDiLavoro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdSchedaDiLavoro");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.PosizioneProblema>>("PosizioneProblema")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("RispostaProblemaRilevato")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("RispostaProblemaRilevato");

                    b.Property<string>("ValidatoDa")
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.ToView("ViewExportControlloMasterCheck");

                    b.HasComment("AutomaticEagerLoading");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.ExportSchedaDiLavoroMasterCheckView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Kilometri>>("ChilometriAttuali")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Kilometri>>("ChilometriPercorrenzaAnnui")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("CodiceCentro")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("CodiceCentro");

                    b.Property<string>("Cognome")
                        .HasColumnType("text");

                    b.Property<string>("ComuneCentro")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("CreataDa")
                        .HasColumnType("text");

                    b.Property<NodaTime.LocalDate?>("DataAppuntamento")
                        .HasColumnType("date");

                    b.Property<NodaTime.LocalDate?>("DataChiusura")
                        .HasColumnType("date");

                    b.Property<NodaTime.LocalDate>("DataCreazione")
                        .HasColumnType("date");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.YearMonth>>("DataProssimaRevisione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("EmailValorizzata")
                        .HasColumnType("boolean");

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Guid>("IdCliente")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCliente");

                    b.Property<string>("IdClienteCrm")
                        .HasColumnType("text");

                    b.Property<string>("IdClienteErp")
                        .HasColumnType("text");

                    b.Property<Guid>("IdVeicolo")
                        .HasColumnType("uuid")
                        .HasColumnName("IdVeicolo");

                    b.Property<string>("IdVeicoloCrm")
                        .HasColumnType("text");

                    b.Property<string>("IdVeicoloErp")
                        .HasColumnType("text");

                    b.Property<string>("InConsegnaDa")
                        .HasColumnType("text");

                    b.Property<string>("LivelloConsumoFreni")
                        .HasColumnType("text");

                    b.Property<string>("Marca")
                        .HasColumnType("text");

                    b.Property<string>("Modello")
                        .HasColumnType("text");

                    b.Property<string>("Nome")
                        .HasColumnType("text");

                    b.Property<string>("NomeTemplateMasterCheck")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<NodaTime.LocalTime?>("OraAppuntamento")
                        .HasColumnType("time");

                    b.Property<string>("PrimaValidazioneDa")
                        .HasColumnType("text");

                    b.Property<string>("Privacy")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("ProvinciaCentro")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("RagioneSociale")
                        .HasColumnType("text");

                    b.Property<string>("RagioneSocialeCentro")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<bool>("RichiamoPerInversione")
                        .HasColumnType("boolean");

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Stato");

                    b.Property<string>("Targa")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Targa");

                    b.Property<bool>("TelefonoValorizzato")
                        .HasColumnType("boolean");

                    b.Property<string>("TerminataDa")
                        .HasColumnType("text");

                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnType("character varying(3)")
                        .HasColumnName("TipoCliente");

                    b.Property<string>("UltimaValidazioneDa")
                        .HasColumnType("text");

                    b.Property<string>("ValidazioneKmDa")
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.ToView("ViewExportSchedaDiLavoroMasterCheck");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.LavoroAddizionaleView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("AddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("AddettoEsecuzione")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.LocalDateTime?>("DataEsecuzione")
                        .HasColumnType("timestamp");

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<bool>("Eseguito")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdPonteAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("PonteAssegnato")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<decimal?>("PrezzoComplessivo")
                        .HasColumnType("numeric");

                    b.Property<decimal?>("PrezzoUnitario")
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.ToView("ViewLavoriAddizionali");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.LavoroAggiuntoDalTecnicoView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("AddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("AddettoEsecuzione")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.LocalDateTime?>("DataEsecuzione")
                        .HasColumnType("timestamp");

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<bool>("Eseguito")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdPonteAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("PonteAssegnato")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<decimal?>("PrezzoComplessivo")
                        .HasColumnType("numeric");

                    b.Property<decimal?>("PrezzoUnitario")
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.ToView("ViewLavoriAggiuntiDalTecnico");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.LavoroSchedaDiLavoroView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("AddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("AddettoEsecuzione")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("CategoriaErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceArticolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.LocalDateTime?>("DataEsecuzione")
                        .HasColumnType("timestamp");

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<string>("DescrizioneVeicolo")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<bool>("Eseguito")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdPonteAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdSchedaDiLavoro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdSchedaDiLavoro");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("NoteCliente")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<int>>("NumeroRigaErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("PonteAssegnato")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<decimal?>("PrezzoComplessivo")
                        .HasColumnType("numeric");

                    b.Property<decimal?>("PrezzoUnitario")
                        .HasColumnType("numeric");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Targa")
                        .HasColumnType("text");

                    b.Property<string>("TipoLavoro")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("TipoVeicolo")
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.ToView("ViewLavoriSchedaDiLavoro");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.LavoroView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("AddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("AddettoEsecuzione")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<string>>("CategoriaErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceArticolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.LocalDateTime?>("DataEsecuzione")
                        .HasColumnType("timestamp");

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<bool>("Eseguito")
                        .HasColumnType("boolean");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdPonteAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<int>>("NumeroRigaErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("PonteAssegnato")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<decimal?>("PrezzoComplessivo")
                        .HasColumnType("numeric");

                    b.Property<decimal?>("PrezzoUnitario")
                        .HasColumnType("numeric");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.ToView("ViewLavori");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.ModelloControlloTemplateMasterCheckView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("MostraNonVerificabile")
                        .HasColumnType("boolean");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Stato");

                    b.Property<Guid>("TemplateId")
                        .HasColumnType("uuid")
                        .HasColumnName("TemplateId");

                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Tipo");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloValoreControlloMasterCheck>>("Valore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.ToView("ViewModelliControlloTemplateMasterCheck");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.ModelloServizioView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<bool>("CambioStagionale")
                        .HasColumnType("boolean");

                    b.Property<string>("CategoriaLavoro")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("CategoriaLavoro");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdCentroTemplateModelliServizi")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentroTemplateModelliServizi");

                    b.Property<Guid>("IdTemplateModelliServizi")
                        .HasColumnType("uuid")
                        .HasColumnName("IdTemplateModelliServizi");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.ToView("ViewModelliServizi");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.SchedaDiLavoroView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<bool>("CambioStagionale")
                        .HasColumnType("boolean");

                    b.Property<bool>("CambioStagionaleGestito")
                        .HasColumnType("boolean");

                    b.Property<string>("CognomeAddettoAssegnato")
                        .HasColumnType("text");

                    b.Property<NodaTime.LocalDate?>("DataAppuntamento")
                        .HasColumnType("date");

                    b.Property<NodaTime.LocalDateTime?>("DataTermine")
                        .HasColumnType("timestamp");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<string>("DenominazioneCliente")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("DescrizioneLavori")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("DescrizioneVeicolo")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<System.Collections.Generic.IEnumerable<string>>("DescrizioniLavori")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Guid>("IdCliente")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCliente");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.InformazioniVeicolo>>("InformazioniVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Kilometri>>("KilometriAttuali")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("LavoriEPneumaticiInSolaLettura")
                        .HasColumnType("boolean");

                    b.Property<string>("NomeAddettoAssegnato")
                        .HasColumnType("text");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("NoteCliente")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<int>("NumeroLavori")
                        .HasColumnType("integer");

                    b.Property<int>("NumeroProblemiRilevati")
                        .HasColumnType("integer");

                    b.Property<int>("NumeroProblemiRilevatiDaGestire")
                        .HasColumnType("integer");

                    b.Property<int>("NumeroProblemiRilevatiGestiti")
                        .HasColumnType("integer");

                    b.Property<NodaTime.LocalTime?>("OraAppuntamento")
                        .HasColumnType("time");

                    b.Property<bool>("OrigineErp")
                        .HasColumnType("boolean");

                    b.Property<string>("PonteAssegnato")
                        .HasColumnType("text");

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Stato");

                    b.Property<string>("Targa")
                        .HasColumnType("text");

                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnType("character varying(3)")
                        .HasColumnName("TipoCliente");

                    b.Property<string>("TipoVeicolo")
                        .HasColumnType("text");

                    b.Property<bool>("Vendita")
                        .HasColumnType("boolean");

                    b.Property<bool>("VenditaGestita")
                        .HasColumnType("boolean");

                    b.HasKey("Id");

                    b.ToView("ViewSchedeDiLavoro");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.VeicoloView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("DenominazioneCliente")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("DenominazioneDriver")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("DenominazioneGestore")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<Guid>("IdCliente")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCliente");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<string>("Marca")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Modello")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Targa")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Targa");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Tipo");

                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnType("character varying(3)")
                        .HasColumnName("TipoCliente");

                    b.HasKey("Id");

                    b.ToView("ViewVeicoli");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                        .WithMany("Controlli")
                        .HasForeignKey("MasterCheckId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("Lavori")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAddizionale", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("LavoriAddizionali")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAggiuntoDalTecnico", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("LavoriAggiuntiDalTecnico")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInDeposito", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("PneumaticiInDeposito")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInUso", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("PneumaticiInUso")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoSmontato", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("PneumaticiSmontati")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoVenduto", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("PneumaticiVenduti")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ProblemaRilevato", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("ProblemiRilevati")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
                {
                    b.Navigation("Controlli");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
                {
                    b.Navigation("Lavori");

                    b.Navigation("LavoriAddizionali");

                    b.Navigation("LavoriAggiuntiDalTecnico");

                    b.Navigation("PneumaticiInDeposito");

                    b.Navigation("PneumaticiInUso");

                    b.Navigation("PneumaticiSmontati");

                    b.Navigation("PneumaticiVenduti");

                    b.Navigation("ProblemiRilevati");
                });
#pragma warning restore 612, 618
        }
    }
}
