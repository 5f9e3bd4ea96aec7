using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using System;
using System.Collections.Generic;
using ValueObjects = Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20210303111158_y114")]
    public partial class y114 : Migration
    {
        /// <summary>
        /// Describes the whole model as it stands after y114. EF compares this model with the
        /// current one to work out the next migration, so a hand edit that the database does not
        /// match produces wrong later migrations.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Identity-by-default only affects integer keys that the database generates. Every key
            // in this model is a uuid, so it changes no column here.
            modelBuilder
                .UseIdentityByDefaultColumns()
                .HasAnnotation("Relational:MaxIdentifierLength", 63)
                .HasAnnotation("ProductVersion", "5.0.0");

            // Like every aggregate table here, it has Version and the CreatedBy, LastModified and
            // Deleted columns. The child tables further down have neither.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // A value over 50 characters fails the write with an error instead of being
                    // cut, unless the excess is only spaces.
                    b.Property<string>("Cognome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // The author is stored as a JSON document, so its fields can only be filtered
                    // with jsonb operators, not as plain columns.
                    b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // timestamptz keeps only the instant. The zone of the ZonedDateTime is not
                    // stored, and the value reads back in UTC.
                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    // Deleted sits beside DeletedBy and DeletedDate. The schema does not make the
                    // three agree, so a row can be flagged without who or when, or the reverse.
                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    // Maybe<T> columns are NOT NULL jsonb, so the empty case is stored as a JSON
                    // value. IS NULL never finds an absent DeletedBy; the test has to look inside
                    // the document.
                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Unlike CreationDate, this instant lives inside JSON. It cannot be compared
                    // or sorted with timestamp operators until it is extracted.
                    b.Property<DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Plain uuid with no foreign key. The database does not check that the centre
                    // exists, and deleting a Centri row neither fails nor touches these rows.
                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // Single-character code; a second character makes the write fail. Which codes
                    // are allowed is not constrained in the database.
                    b.Property<string>("Ruolo")
                        .IsRequired()
                        .HasMaxLength(1)
                        .HasColumnType("character varying(1)")
                        .HasColumnName("Ruolo");

                    // Same one-character limit as Ruolo.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasMaxLength(1)
                        .HasColumnType("character varying(1)")
                        .HasColumnName("Stato");

                    // Concurrency token: EF puts the value it read into the WHERE clause of every
                    // UPDATE and DELETE for the row, and zero affected rows raises
                    // DbUpdateConcurrencyException. No store generation is configured, so the
                    // value changes only when the application assigns one. numeric(20,0) takes
                    // whole numbers of up to 20 digits: 99999999999999999999 fits, a 21-digit
                    // value fails with numeric field overflow, and 7.6 is rounded to 8.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Addetti");
                });

            // Email, NomeErp and Telefono are optional jsonb values. Recapito is required jsonb
            // with no Maybe wrapper.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // Unbounded text, unlike the 50-character names elsewhere.
                    b.Property<string>("CodiceCentro")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("CodiceCentro");

                    b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Email>>("Email")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DddInfrastructure.Core.Maybe<string>>("NomeErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Required with no Maybe: every Centri row must carry a Recapito document.
                    b.Property<ValueObjects.Recapito>("Recapito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<string>>("Telefono")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // Non-unique index: the database accepts two centres with the same
                    // CodiceCentro.
                    b.HasIndex("CodiceCentro");

                    // Supports lookups by IdProprieta. It is also non-unique and is not backed by
                    // a foreign key.
                    b.HasIndex("IdProprieta");

                    b.ToTable("Centri");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // AnagraficaB2B and AnagraficaB2C are independent Maybe columns. The schema
                    // ties neither to Tipo, so any rule that exactly one is present is kept
                    // outside the database.
                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.AnagraficaClienteB2B>>("AnagraficaB2B")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.AnagraficaClienteB2C>>("AnagraficaB2C")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // CodiceCrm and CodiceErp are jsonb documents with GIN indexes below.
                    // CrmVersion and ErpVersion sit beside them as separate optional strings and
                    // are not checked against them.
                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.CodiceEsterno>>("CodiceCrm")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.CodiceEsterno>>("CodiceErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DddInfrastructure.Core.Maybe<string>>("CrmVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<string>>("ErpVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdCentro and IdProprieta are uuids without foreign keys, and only
                    // IdProprieta is indexed.
                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    // Required document with no Maybe wrapper, so a row cannot be saved without
                    // it.
                    b.Property<ValueObjects.InformativaPrivacy>("InformativaPrivacy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Three-character limit. TipoCliente on SchedeDiLavoro and Veicoli has the
                    // same length, so a value that fits here always fits there.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnType("character varying(3)")
                        .HasColumnName("Tipo");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // GIN over jsonb serves containment (@>) and key-existence operators. A query
                    // that pulls a field out with ->> and compares it with = does not use this
                    // index.
                    b.HasIndex("CodiceCrm")
                        .HasMethod("gin");

                    b.HasIndex("CodiceErp")
                        .HasMethod("gin");

                    b.HasIndex("IdProprieta");

                    b.ToTable("Clienti");
                });

            // IdCentro has neither a unique index nor a foreign key, so the database allows
            // several configuration rows per centre, or none.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneCentro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Plain integers with no check constraint. Zero or negative day counts are
                    // stored as given.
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

                    b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Not a foreign key. Deleting the referenced template row does not fail and
                    // leaves this id pointing at nothing.
                    b.Property<Guid>("IdTemplateMasterCheckPredefinito")
                        .HasColumnType("uuid")
                        .HasColumnName("IdTemplateMasterCheckPredefinito");

                    b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Free text with no length limit or check on its values.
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

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MarcaPneumatico", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Tyre tables keep their own NomeMarca next to IdMarca, also limited to 50
                    // characters. Changing Nome here does not update them.
                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // Ordine has no unique index, so equal values are allowed. A sort on it needs
                    // a tie-breaker to be stable.
                    b.Property<int>("Ordine")
                        .HasColumnType("integer");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("MarchePneumatici");
                });

            // Its controls are rows in ControlliMasterCheck, linked by a required, cascading key.
            // TemplateMasterCheck keeps its controls as one jsonb list instead.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // ChilometriValidati, Validato and ValidatoConErrori are independent booleans.
                    // No constraint keeps them consistent with each other or with the signature
                    // columns.
                    b.Property<bool>("ChilometriValidati")
                        .HasColumnType("boolean");

                    // The three Controllo documents are required and have no Maybe wrapper.
                    b.Property<ValueObjects.ControlloFreni>("ControlloFreni")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ValueObjects.ControlloLampade>("ControlloLampade")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ValueObjects.ControlloPneumatici>("ControlloPneumatici")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // FirmaPrimaValidazione, FirmaUltimaValidazione and FirmaValidazioneChilometri
                    // are separate optional signatures, each of which can be set without the
                    // others.
                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.FirmaAddetto>>("FirmaPrimaValidazione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.FirmaAddetto>>("FirmaUltimaValidazione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.FirmaAddetto>>("FirmaValidazioneChilometri")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // No foreign key to SchedeDiLavoro and no unique index. Several MasterCheck
                    // rows may name the same SchedaDiLavoro, and none is removed along with it.
                    b.Property<Guid>("IdSchedaDiLavoro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdSchedaDiLavoro");

                    b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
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

                    b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdCentro is a Maybe<Identity> in jsonb here, unlike the uuid IdCentro on
                    // Addetti or SchedeDiLavoro. Joining the two means pulling the id out of the
                    // JSON first.
                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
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

                    // Stato here is unbounded text, while Addetti and Ponti limit Stato to one
                    // character.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Stato");

                    // The 250-character limit matches Testo on ControlliMasterCheck.
                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Tipo");

                    // EsitoNegativo and Valore are optional documents whose shape the database
                    // does not check.
                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.ModelloValoreControlloMasterCheck>>("Valore")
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

                    b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

                    // IdCentro is optional JSON, so a row with no centre is valid here.
                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // PrezzoUnitario is optional and stored inside JSON, so arithmetic on it in
                    // SQL needs the number extracted first.
                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Importo>>("PrezzoUnitario")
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

                    b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // The service ids are a JSON array inside the row. No foreign key checks each
                    // element, duplicates are not rejected, and the array keeps whatever order it
                    // was saved in. Any change rewrites the whole column.
                    b.Property<System.Collections.Immutable.ImmutableList<DddInfrastructure.Core.Identity>>("Servizi")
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

                    b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // One-character code, like Stato on Addetti.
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

                    b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // PartitaIva and CodiceProprieta have no unique index, so the database accepts
                    // duplicates of either.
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

            // Owns seven child collections, listed in the relationships at the end. Each child
            // table links back through a nullable SchedaDiLavoroId with cascade delete.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Appuntamento>>("Appuntamento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // CambioStagionale with CambioStagionaleGestito, and Vendita with
                    // VenditaGestita, are pairs of independent booleans. The schema does not stop
                    // the handled flag from being true while the other is false.
                    b.Property<bool>("CambioStagionale")
                        .HasColumnType("boolean");

                    b.Property<bool>("CambioStagionaleGestito")
                        .HasColumnType("boolean");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.CodiceEsterno>>("CodiceCrm")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.CodiceEsterno>>("CodiceErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DddInfrastructure.Core.Maybe<string>>("CrmVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // YearMonth has no day part. It is stored as JSON, not as a date column, so
                    // date functions do not apply to it directly.
                    b.Property<DddInfrastructure.Core.Maybe<NodaTime.YearMonth>>("DataProssimaRevisione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // LocalDateTime carries no zone or offset. The instant it refers to depends on
                    // a zone chosen outside the database.
                    b.Property<DddInfrastructure.Core.Maybe<NodaTime.LocalDateTime>>("DataTermine")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<string>>("ErpVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // FirmaSpostamentoInConsegna is added by y114. This model records no default
                    // for it. The jsonb_build_object() default set in Up only fills rows that
                    // already exist, because EF sends a value for this property on every insert it
                    // issues.
                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.FirmaAddetto>>("FirmaSpostamentoInConsegna")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // This signature is set independently of FirmaSpostamentoInConsegna and
                    // FirmaSpostamentoInVeicoliDaFare. No constraint orders the three or requires
                    // one before another.
                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.FirmaAddetto>>("FirmaSpostamentoInTerminati")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.FirmaAddetto>>("FirmaSpostamentoInVeicoliDaFare")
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

                    // A row may have no vehicle. Unlike IdCliente, this id is JSON and has no
                    // index or foreign key.
                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("InformativaPrivacyComunicata")
                        .HasColumnType("boolean");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.IspezioneVeicolo>>("IspezioneVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Kilometri>>("KilometriAttuali")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // A stored flag only. Nothing in the schema blocks writes to the child tables
                    // while it is set.
                    b.Property<bool>("LavoriEPneumaticiInSolaLettura")
                        .HasColumnType("boolean");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Note>>("NoteCliente")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Note>>("NoteInterne")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("OrigineErp")
                        .HasColumnType("boolean");

                    // Unbounded text with no check on its values.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Stato");

                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnType("character varying(3)")
                        .HasColumnName("TipoCliente");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.TipoVeicolo>>("TipoVeicolo")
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

                    // IdCentro and IdCliente are indexed but have no foreign key.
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

                    // The controls are embedded as one jsonb list. Editing one control rewrites
                    // the whole column, and the list order is the order saved.
                    b.Property<System.Collections.Immutable.ImmutableList<ValueObjects.ModelloControlloTemplateMasterCheck>>("Controlli")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Optional JSON id, as on ModelliControlloMasterCheck.
                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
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

                    b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Here IdCentro is a required uuid, not the optional JSON id used by
                    // TemplateMasterCheck.
                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // The service models are embedded as a jsonb list, with no foreign key to
                    // ModelliServizio.
                    b.Property<System.Collections.Immutable.ImmutableList<ValueObjects.ModelloServizioTemplateModelliServizi>>("Modelli")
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

                    b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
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

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // 128 characters, longer than the 50 allowed for names elsewhere.
                    b.Property<string>("Denominazione")
                        .IsRequired()
                        .HasMaxLength(128)
                        .HasColumnType("character varying(128)");

                    // Email has no unique index, unlike Username.
                    b.Property<string>("Email")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Email");

                    // IdCentro and IdProprieta are both optional. The schema requires neither of
                    // them to be set.
                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdProprieta")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Password")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Password");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.ResetPasswordToken>>("ResetPasswordToken")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // LocalDateTime without a zone, stored inside JSON.
                    b.Property<DddInfrastructure.Core.Maybe<NodaTime.LocalDateTime>>("UltimoAccesso")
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

                    // The only unique index in the model. With the default deterministic collation
                    // the comparison is case-sensitive, so Abc and abc are both accepted.
                    b.HasIndex("Username")
                        .IsUnique();

                    b.ToTable("UtentiApi");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.CodiceEsterno>>("CodiceCrm")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.CodiceEsterno>>("CodiceErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DddInfrastructure.Core.Maybe<string>>("CrmVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Driver, Gestore and Informazioni are optional documents with no shape
                    // checked by the database.
                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.AnagraficaPersona>>("Driver")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<string>>("ErpVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.AnagraficaGestore>>("Gestore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdCentro, IdCliente and IdProprieta are uuids without foreign keys.
                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Guid>("IdCliente")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCliente");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.InformazioniVeicolo>>("Informazioni")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Targa")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Targa");

                    // Unbounded text, while Tipo on Clienti is limited to three characters.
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

                    // Targa index is not unique, so the database accepts several rows with the
                    // same Targa.
                    b.HasIndex("Targa");

                    b.ToTable("Veicoli");
                });

            // Child table with no Version or audit columns. Concurrency tokens apply only to the
            // parent MasterCheck row.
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

                    // No IsRequired here, so unlike most strings in the model this column accepts
                    // NULL.
                    b.Property<string>("CodiceControllo")
                        .HasColumnType("text");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.EsitoControlloMasterCheck>>("Esito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Non-nullable key on a required, cascading relationship: a control cannot
                    // exist without its MasterCheck, and deleting the MasterCheck deletes its
                    // controls as well.
                    b.Property<Guid>("MasterCheckId")
                        .HasColumnType("uuid");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("ModelloEsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.ModelloValoreControlloMasterCheck>>("ModelloValore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("MostraNonVerificabile")
                        .HasColumnType("boolean");

                    b.Property<bool>("MostraPulsantiSiNo")
                        .HasColumnType("boolean");

                    b.Property<bool>("Obbligatorio")
                        .HasColumnType("boolean");

                    // Ordine has no unique index, so two controls of one MasterCheck can share a
                    // position.
                    b.Property<int>("Ordine")
                        .HasColumnType("integer");

                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

                    // Two-character limit; a longer code fails the write.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasMaxLength(2)
                        .HasColumnType("character varying(2)")
                        .HasColumnName("Tipo");

                    b.HasKey("Id");

                    b.HasIndex("MasterCheckId");

                    b.ToTable("ControlliMasterCheck");

                    // Stored as the PostgreSQL comment on the table. It is part of the model, so
                    // changing or removing the text shows up as a schema change in the next
                    // migration.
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

                    b.Property<DddInfrastructure.Core.Maybe<string>>("CategoriaErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.CodiceEsterno>>("CodiceArticolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // 100 characters here.
                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<bool>("Eseguito")
                        .HasColumnType("boolean");

                    // FirmaEsecuzione and Eseguito are stored independently. No constraint
                    // requires a signature when Eseguito is true.
                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.FirmaAddetto>>("FirmaEsecuzione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The assignments are ids in JSON with no foreign key to Addetti or Ponti.
                    // Deleting the Addetti or Ponti row leaves the id in place.
                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdModelloLavoro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdPonteAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Optional integer inside JSON, not an int column, so SQL comparisons need it
                    // extracted first.
                    b.Property<DddInfrastructure.Core.Maybe<int>>("NumeroRigaErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Nullable key, so a row may belong to no SchedaDiLavoro. Because the
                    // relationship is optional, removing a Lavoro from the parent's collection
                    // sets this column to NULL instead of deleting the row. Only deleting the
                    // parent cascades.
                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    // GIN index; the same operator rule as for CodiceCrm on Clienti applies.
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

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<bool>("Eseguito")
                        .HasColumnType("boolean");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.FirmaAddetto>>("FirmaEsecuzione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdModelloLavoro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdPonteAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Required uuid that points at a ProblemaRilevato by value only. With no
                    // foreign key, deleting that row leaves this id unchecked.
                    b.Property<Guid>("IdProblemaRilevato")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProblemaRilevato");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("LavoriAddizionali");

                    b.HasComment("AutomaticEagerLoading");
                });

            // Same columns as LavoriAddizionali except IdProblemaRilevato.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAggiuntoDalTecnico", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<bool>("Eseguito")
                        .HasColumnType("boolean");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.FirmaAddetto>>("FirmaEsecuzione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdModelloLavoro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdPonteAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("LavoriAggiuntiDalTecnico");

                    b.HasComment("AutomaticEagerLoading");
                });

            // The four tyre tables share Cai, Categoria, Dot, IdMarca, Misura, Modello and
            // NomeMarca. They differ in how Posizione, Destinazione and IdLavoro are stored.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInDeposito", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<DddInfrastructure.Core.Maybe<string>>("Cai")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    // Destinazione here is an optional JSON document. On PneumaticiSmontati it is
                    // required text, so the two cannot be compared directly in SQL.
                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.DestinazionePneumaticoSmontato>>("Destinazione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<string>>("Dot")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdMarca has no foreign key. NomeMarca beside it is a separate column and is
                    // not updated when MarcaPneumatico.Nome changes.
                    b.Property<Guid>("IdMarca")
                        .HasColumnType("uuid")
                        .HasColumnName("IdMarca");

                    // Misura is required, with no Maybe wrapper, in all four tyre tables.
                    b.Property<ValueObjects.MisuraPneumatico>("Misura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<string>>("Modello")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("NomeMarca")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // Posizione is optional JSON here but required text on PneumaticiInUso and
                    // PneumaticiSmontati.
                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.PosizionePneumatico>>("Posizione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid?>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.TipoCerchioPneumatico>>("TipoCerchio")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<string>>("Ubicazione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.UsuraPneumatico>>("Usura")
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

                    b.Property<DddInfrastructure.Core.Maybe<string>>("Cai")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<DddInfrastructure.Core.Maybe<string>>("Dot")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdLavoro is optional JSON here and on PneumaticiSmontati, but a required
                    // uuid on PneumaticiVenduti.
                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdLavoro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdMarca")
                        .HasColumnType("uuid")
                        .HasColumnName("IdMarca");

                    b.Property<ValueObjects.MisuraPneumatico>("Misura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<string>>("Modello")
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

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.UsuraPneumatico>>("Usura")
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

                    b.Property<DddInfrastructure.Core.Maybe<string>>("Cai")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    // Required text here, unlike the optional JSON Destinazione on
                    // PneumaticiInDeposito.
                    b.Property<string>("Destinazione")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Destinazione");

                    b.Property<DddInfrastructure.Core.Maybe<string>>("Dot")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdLavoro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdMarca")
                        .HasColumnType("uuid")
                        .HasColumnName("IdMarca");

                    b.Property<ValueObjects.MisuraPneumatico>("Misura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<string>>("Modello")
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

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.TipoCerchioPneumatico>>("TipoCerchio")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<string>>("Ubicazione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.UsuraPneumatico>>("Usura")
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

                    b.Property<DddInfrastructure.Core.Maybe<string>>("Cai")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Categoria")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Categoria");

                    b.Property<DddInfrastructure.Core.Maybe<string>>("Dot")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Required uuid with no foreign key to Lavori.
                    b.Property<Guid>("IdLavoro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdLavoro");

                    b.Property<Guid>("IdMarca")
                        .HasColumnType("uuid")
                        .HasColumnName("IdMarca");

                    b.Property<ValueObjects.MisuraPneumatico>("Misura")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<string>>("Modello")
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

                    // Nullable, as on ControlliMasterCheck.
                    b.Property<string>("CodiceControllo")
                        .HasColumnType("text");

                    b.Property<DddInfrastructure.Core.Maybe<string>>("DescrizionePosizioneControllo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("DescrizioneTipologiaControllo")
                        .IsRequired()
                        .HasColumnType("text");

                    // Required list, so an empty list is allowed but NULL is not.
                    b.Property<System.Collections.Immutable.ImmutableList<ValueObjects.DescrizioneProblemaRilevato>>("DescrizioniProblemiRilevati")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Optional JSON id with no foreign key to ControlliMasterCheck.
                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdControlloMasterCheck")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.PosizioneProblema>>("Posizione")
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

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.TipologiaPneumatico>>("TipoPneumatico")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("ProblemiRilevati");

                    b.HasComment("AutomaticEagerLoading");
                });

            // Mapped with ToView, so migrations never create or alter ViewClienti. Its SQL
            // definition has to be kept in step with these properties by hand, and the same holds
            // for every view entity below.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.ClienteView", b =>
                {
                    // EF uses Id for identity resolution. In a tracking query, two view rows with
                    // the same Id come back as one instance, so the view SQL must return a
                    // distinct Id per row.
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // Views carry no NOT NULL constraints. IsRequired here only describes what the
                    // view SQL must deliver.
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

                    // The three-character limit matches Tipo on Clienti.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnType("character varying(3)")
                        .HasColumnName("Tipo");

                    b.HasKey("Id");

                    b.ToView("ViewClienti");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.LavoroAddizionaleView", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // AddettoAssegnato and AddettoEsecuzione are text, while the job tables hold
                    // ids in JSON. The view SQL supplies the text.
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

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The job tables have no DataEsecuzione column, so the view SQL supplies this
                    // zone-less timestamp.
                    b.Property<NodaTime.LocalDateTime?>("DataEsecuzione")
                        .HasColumnType("timestamp");

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<bool>("Eseguito")
                        .HasColumnType("boolean");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdPonteAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("PonteAssegnato")
                        .IsRequired()
                        .HasColumnType("text");

                    // Nullable numeric rather than Maybe, so an absent total reads as null.
                    b.Property<decimal?>("PrezzoComplessivo")
                        .HasColumnType("numeric");

                    b.Property<decimal?>("PrezzoUnitario")
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Quantita>>("Quantita")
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

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Note>>("Commento")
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

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdPonteAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("PonteAssegnato")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<decimal?>("PrezzoComplessivo")
                        .HasColumnType("numeric");

                    b.Property<decimal?>("PrezzoUnitario")
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.ToView("ViewLavoriAggiuntiDalTecnico");
                });

            // Adds CategoriaErp, CodiceArticolo and NumeroRigaErp to the columns of the other two
            // job views.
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

                    b.Property<DddInfrastructure.Core.Maybe<string>>("CategoriaErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.CodiceEsterno>>("CodiceArticolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Note>>("Commento")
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

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdPonteAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<int>>("NumeroRigaErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("PonteAssegnato")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<decimal?>("PrezzoComplessivo")
                        .HasColumnType("numeric");

                    b.Property<decimal?>("PrezzoUnitario")
                        .HasColumnType("numeric");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Quantita>>("Quantita")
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

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdCentro")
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

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.ModelloValoreControlloMasterCheck>>("Valore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.ToView("ViewModelliControlloTemplateMasterCheck");
                });

            // Carries both IdCentro, as optional JSON, and IdCentroTemplateModelliServizi, as a
            // plain uuid. The two can differ.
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

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdCentro")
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

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Importo>>("PrezzoUnitario")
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

                    // AnalisiVeicolo has the same type as IspezioneVeicolo on SchedeDiLavoro,
                    // under a different name.
                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.IspezioneVeicolo>>("AnalisiVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Appuntamento>>("Appuntamento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("CambioStagionale")
                        .HasColumnType("boolean");

                    b.Property<bool>("CambioStagionaleGestito")
                        .HasColumnType("boolean");

                    b.Property<string>("CognomeAddettoAssegnato")
                        .HasColumnType("text");

                    // DataAppuntamento and OraAppuntamento are native, nullable date and time
                    // columns, while Appuntamento itself stays JSON.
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

                    // DescrizioniLavori is a JSON array read into IEnumerable<string>.
                    // DescrizioneLavori beside it is a single text value.
                    b.Property<System.Collections.Generic.IEnumerable<string>>("DescrizioniLavori")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdAddettoAssegnato and IdPonteAssegnato are nullable uuids here, while the
                    // job tables store them as Maybe in JSON. The view SQL must turn them into a
                    // uuid or NULL.
                    b.Property<Guid?>("IdAddettoAssegnato")
                        .HasColumnType("uuid");

                    b.Property<Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Guid>("IdCliente")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCliente");

                    b.Property<Guid?>("IdPonteAssegnato")
                        .HasColumnType("uuid");

                    b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.InformazioniVeicolo>>("InformazioniVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Kilometri>>("KilometriAttuali")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("LavoriEPneumaticiInSolaLettura")
                        .HasColumnType("boolean");

                    b.Property<string>("NomeAddettoAssegnato")
                        .HasColumnType("text");

                    b.Property<DddInfrastructure.Core.Maybe<ValueObjects.Note>>("NoteCliente")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // int is non-nullable. A NULL from the view makes materialisation throw, so
                    // the view SQL must return 0 when there is nothing to count. The same holds
                    // for the three counts below.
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

                    // Nullable here, unlike Targa on Veicoli.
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

                    // The three-character limit matches TipoCliente on Veicoli.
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
                    // HasOne with null means ControlloMasterCheck has no navigation back to
                    // MasterCheck, only the parent's Controlli collection. The relationship is
                    // required and cascading.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                        .WithMany("Controlli")
                        .HasForeignKey("MasterCheckId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    // Optional relationship with cascade. Deleting a SchedaDiLavoro deletes its
                    // Lavori, while rows whose SchedaDiLavoroId is NULL are untouched.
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

            // All seven SchedaDiLavoro child tables use this same optional, cascading pattern.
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
                    // One navigation per child table above. These names must match the collection
                    // properties on SchedaDiLavoro.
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
