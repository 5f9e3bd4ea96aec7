using System;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20200821102432_y40")]
    partial class CreateMasterCheckTables
    {
        /// <summary>
        /// Describes the full model as of this step. EF compares the next model change against it
        /// to work out the following migration, so it must stay in step with the entity
        /// configuration.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Identity generation affects only integer keys. Every key shown here is a Guid, so no
            // column gets an identity default from it.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Staff of a centre. IdCentro is a plain uuid with no foreign key, so the database
            // does not check that the centre exists.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Cognome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // PostgreSQL stores only the instant. The time zone of the ZonedDateTime is
                    // not kept in the column.
                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    // Maybe values are stored as non-null jsonb, so absence is encoded inside the
                    // JSON rather than as SQL NULL. Queries must test the JSON content, not IS
                    // NULL.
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
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // Single-character code column. Writing a longer value is rejected by
                    // PostgreSQL on save.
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

                    // numeric(20,0) holds any whole number of up to 20 digits, which covers the
                    // full unsigned 64-bit range. As a concurrency token, its original value goes
                    // into the WHERE clause of every UPDATE and DELETE, and a mismatch makes EF
                    // raise DbUpdateConcurrencyException.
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

                    // The whole contact value object is one jsonb document. Its inner fields have
                    // no column-level length or null checks.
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

                    // A client carries either B2B or B2C personal data. Both columns are Maybe
                    // jsonb, so the schema does not enforce that exactly one is present.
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

                    // Three-character client type code. Longer values fail on save.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnType("character varying(3)")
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

                    // Plain integers with no range constraint, so negative values are accepted by
                    // the database.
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

            // Checklist for one work order. Its checks live in ControlliMasterCheck and are
            // reached through the Controlli navigation.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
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

                    // No foreign key to SchedeDiLavoro and no index, so lookups by work order scan
                    // the table.
                    b.Property<Guid>("IdSchedaDiLavoro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdSchedaDiLavoro");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("MasterCheck");
                });

            // Catalogue entry for a single check. The positive and negative outcome models are
            // stored whole as jsonb.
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
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // Unlike the Stato columns of Addetti and Ponti, this one is unbounded text.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Stato");

                    // Text is limited to 250 characters. Longer input fails on save.
                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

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
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

                    // IdCentro is an optional identity stored as jsonb, so it has no foreign key
                    // and cannot be compared directly with the uuid IdCentro columns of other
                    // tables.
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
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // numeric without precision or scale stores the value exactly, with no
                    // rounding to a fixed number of decimals.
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
                        .HasMaxLength(250)
                        .HasColumnType("character varying(250)");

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
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    // The list of service ids is held inside one jsonb value. The database does
                    // not check that the referenced services exist or that the ids are distinct.
                    b.Property<System.Collections.Generic.IReadOnlyCollection<Identity>>("Servizi")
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

            // Work order. Its lines (Lavori) are a child table with a cascading foreign key.
            // IdVeicolo is optional and stored as jsonb.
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

                    // Plain uuid with no foreign key to Clienti.
                    b.Property<Guid>("IdCliente")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCliente");

                    b.Property<Maybe<Identity>>("IdVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The vehicle inspection snapshot is optional and kept whole in one jsonb
                    // column.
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

                    // Check definitions are embedded in the template as a jsonb array, not stored
                    // as rows. Changing one means rewriting the whole column.
                    b.Property<System.Collections.Generic.IReadOnlyCollection<ModelloControlloTemplateMasterCheck>>("Controlli")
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

                    // Embedded jsonb array of service entries. The schema does not link them to
                    // ModelliServizio rows.
                    b.Property<System.Collections.Generic.IReadOnlyCollection<ModelloServizioTemplateModelliServizi>>("ModelliServizi")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("TemplateModelliServizi");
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

                    // Unbounded text with no unique index, so the database accepts the same plate
                    // on several vehicles.
                    b.Property<string>("Targa")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Targa");

                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnType("character varying(3)")
                        .HasColumnName("TipoCliente");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Veicoli");
                });

            // A single check inside a checklist. It has no Deleted flag, audit columns or Version
            // of its own, so removing one is a physical delete that no concurrency token guards.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<Maybe<EsitoControlloMasterCheck>>("Esito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The foreign-key column is mapped here, and the relationship that uses it is
                    // configured further down.
                    b.Property<Guid>("MasterCheckId")
                        .HasColumnType("uuid");

                    b.Property<EsitoNegativoModelloControlloMasterCheck>("ModelloEsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ModelloValoreControlloMasterCheck>("ModelloEsitoPositivo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Opzionale")
                        .HasColumnType("boolean");

                    b.HasKey("Id");

                    // Matches the index created in Up. It is needed for the cascade and for
                    // loading a checklist's checks.
                    b.HasIndex("MasterCheckId");

                    b.ToTable("ControlliMasterCheck");
                });

            // A line of a work order. Quantita and PrezzoUnitario are unbounded numeric, so any
            // total derived from them keeps full decimal precision.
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

                    // The assigned staff member and the source service model are optional jsonb
                    // identities with no foreign keys.
                    b.Property<Maybe<Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Identity>>("IdModelloServizio")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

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

            // The second block for this entity only adds the relationship. EF merges it with the
            // property mapping above.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    // Required, and cascaded on physical delete, so a check cannot exist without
                    // its checklist and goes with it.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                        .WithMany("Controlli")
                        .HasForeignKey("MasterCheckId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    // Deleting a work order row removes its lines. Setting Deleted on the work
                    // order does not.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("Lavori")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
        }
    }
}
