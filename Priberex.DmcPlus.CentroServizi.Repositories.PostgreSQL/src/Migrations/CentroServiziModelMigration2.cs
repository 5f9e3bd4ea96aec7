/*
 * Records in Entity Framework Core an Npgsql-backed model of eight aggregates, each mapped to its
 * own PostgreSQL table, without changing the database schema. Up and Down hold no operations, so
 * applying or reverting this migration only adds or removes its id in the migrations history
 * table. BuildTargetModel describes every table as it stands once this migration is applied: a
 * uuid key, a shared set of audit and soft-delete columns, an optimistic concurrency column, and
 * entity-specific columns. Value objects and optional values are stored as jsonb. Reference ids
 * are plain uuid or jsonb columns with no declared relationships.
 */
using System;
using System.Collections.Generic;
using Priberex.DddInfrastructure.Core;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using NodaTime;
using ValueObjects = Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to CentroServiziDbContext. EF Core sorts
    /// migrations by the id string in the Migration attribute, so changing that id changes where
    /// this step falls in the sequence and how existing databases match it in their history.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20200817135343_y31")]
    public class CentroServiziModelMigration2 : Migration
    {
        /// <summary>
        /// Adds no tables, columns or indexes, so the database schema is left exactly as the
        /// previous migration produced it.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }

        /// <summary>
        /// Reverting this migration removes nothing from the schema, for the same reason that Up
        /// adds nothing.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Identity-by-default is the model-wide value generation strategy for numeric keys.
            // Every key in this model is a Guid, though, so none of the tables below get an
            // identity column from it. The limit of 63 matches PostgreSQL's identifier length, and
            // EF Core shortens longer constraint or index names to fit it.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Maps the Addetto aggregate to the Addetti table. It carries a surname, a first name,
            // one-character Ruolo and Stato codes, and the uuid of its Centro, alongside the
            // common audit columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
            {
                // Each aggregate uses a Guid key stored as uuid with an explicit column name. No
                // default value is configured in the database here, so the key must be assigned
                // before insert.
                b.Property<Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                // The column is declared as varchar(50) and also given a max length of 50.
                // PostgreSQL rejects a longer value at insert or update with a "value too long"
                // error rather than truncating it.
                b.Property<string>("Cognome")
                    .IsRequired()
                    .HasColumnType("character varying(50)")
                    .HasMaxLength(50);

                // The audit user is stored as a jsonb document, not in separate columns. Querying
                // by who created a row therefore means reading inside the JSON.
                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Unlike the deletion date below, the creation timestamp is stored as timestamp
                // with time zone, which keeps it usable for ordinary date comparisons and
                // ordering.
                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                // Marks a row as deleted while leaving it in the table. This model declares no
                // query filter on this flag, so reads include deleted rows unless filtered
                // elsewhere.
                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                // The optional deleting user is a required jsonb column. Because the column is NOT
                // NULL, an empty Maybe cannot be stored as SQL NULL and has to be written as a
                // JSON value.
                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // The deletion date, unlike CreationDate and LastModifiedDate, is stored as jsonb
                // because it is wrapped in Maybe. PostgreSQL date operators therefore cannot be
                // applied to this column directly.
                b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Holds the uuid of the owning Centro. This model declares no relationship,
                // foreign key or index on it, so the database neither checks that such a Centro
                // exists nor speeds up lookups by this column.
                b.Property<Guid>("IdCentro")
                    .HasColumnName("IdCentro")
                    .HasColumnType("uuid");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<string>("Nome")
                    .IsRequired()
                    .HasColumnType("character varying(50)")
                    .HasMaxLength(50);

                // A single-character code, with width limited to 1 by both the column type and the
                // max length. Any longer code fails at the database.
                b.Property<string>("Ruolo")
                    .IsRequired()
                    .HasColumnName("Ruolo")
                    .HasColumnType("character varying(1)")
                    .HasMaxLength(1);

                // Shares the one-character limit of Ruolo. The same Stato column shape appears in
                // the Ponti table.
                b.Property<string>("Stato")
                    .IsRequired()
                    .HasColumnName("Stato")
                    .HasColumnType("character varying(1)")
                    .HasMaxLength(1);

                // The version is mapped as a concurrency token. EF Core adds its original value to
                // the WHERE clause of updates and deletes, and raises DbUpdateConcurrencyException
                // when no row matches. numeric(20,0) holds whole numbers of up to 20 digits,
                // enough for the largest unsigned 64-bit value 18446744073709551615.
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                // The key is only Id. No unique constraint covers any code, name or other business
                // column in this table or the tables below.
                b.HasKey("Id");

                b.ToTable("Addetti");
            });

            // Maps the Centro aggregate to the Centri table. It is linked to a Proprieta through
            // the uuid IdProprieta and has a contact value object held as jsonb.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                // The centre code is unbounded text and, like every code column here, is not
                // declared unique, so duplicate codes are accepted by the database.
                b.Property<string>("CodiceCentro")
                    .IsRequired()
                    .HasColumnName("CodiceCentro")
                    .HasColumnType("text");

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

                b.Property<Guid>("IdProprieta")
                    .HasColumnName("IdProprieta")
                    .HasColumnType("uuid");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // The Recapito value object is stored whole in one required jsonb column, so every
                // Centro row must carry a contact document.
                b.Property<ValueObjects.Recapito>("Recapito")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("Centri");
            });

            // Maps the Cliente aggregate to the Clienti table. B2B and B2C personal data and an
            // external code are each held as an optional jsonb value. The table also has a
            // three-character Tipo and the owning Proprieta uuid.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                // The B2B and B2C records are separate required jsonb columns, and the schema
                // places no rule on how many of them are filled. Any such rule lives outside this
                // model.
                b.Property<Maybe<ValueObjects.AnagraficaClienteB2B>>("AnagraficaB2B")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<ValueObjects.AnagraficaClienteB2C>>("AnagraficaB2C")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<ValueObjects.CodiceEsterno>>("CodiceEsterno")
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

                b.Property<Guid>("IdProprieta")
                    .HasColumnName("IdProprieta")
                    .HasColumnType("uuid");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // The client type is limited to three characters, the same width as
                // Veicolo.TipoCliente.
                b.Property<string>("Tipo")
                    .IsRequired()
                    .HasColumnName("Tipo")
                    .HasColumnType("character varying(3)")
                    .HasMaxLength(3);

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("Clienti");
            });

            // Maps ConfigurazioneCentro to the ConfigurazioniCentro table. It holds a Centro uuid
            // and two integer day counts next to the common audit and version columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneCentro", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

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

                b.Property<Guid>("IdCentro")
                    .HasColumnName("IdCentro")
                    .HasColumnType("uuid");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // Both day counts are non-nullable integers, so a row always stores a value for
                // each. The schema sets no range, which means zero and negative numbers are
                // accepted.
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

            // Maps ModelloServizio to the ModelliServizio table. It holds a code, a name of up to
            // 50 characters, a description of up to 250 characters, a unit price, and an optional
            // Centro reference.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloServizio", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                b.Property<string>("Codice")
                    .IsRequired()
                    .HasColumnName("Codice")
                    .HasColumnType("text");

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

                b.Property<string>("Descrizione")
                    .IsRequired()
                    .HasColumnType("character varying(250)")
                    .HasMaxLength(250);

                // Here the Centro reference is an optional Identity stored as jsonb. The other
                // tables hold IdCentro as a uuid, so joining this column to Centri.Id means
                // extracting the value from the JSON first.
                b.Property<Maybe<Identity>>("IdCentro")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<string>("Nome")
                    .IsRequired()
                    .HasColumnType("character varying(50)")
                    .HasMaxLength(50);

                // The price is numeric with no precision or scale, which in PostgreSQL stores the
                // decimal exactly without rounding to a fixed number of places.
                b.Property<decimal>("PrezzoUnitario")
                    .HasColumnName("PrezzoUnitario")
                    .HasColumnType("numeric");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("ModelliServizio");
            });

            // Maps PacchettoServizi to the PacchettiServizi table. Its columns match
            // ModelloServizio, minus the price, plus a collection of service identities.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.PacchettoServizi", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                b.Property<string>("Codice")
                    .IsRequired()
                    .HasColumnName("Codice")
                    .HasColumnType("text");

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

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<string>("Nome")
                    .IsRequired()
                    .HasColumnType("character varying(50)")
                    .HasMaxLength(50);

                // The list of service identities is kept inside a single required jsonb column
                // instead of a join table. The database therefore does not check the entries
                // against ModelliServizio, and an empty package is stored as a JSON document
                // rather than as no rows.
                b.Property<IReadOnlyCollection<Identity>>("Servizi")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("PacchettiServizi");
            });

            // Maps Ponte to the Ponti table. It has a Centro uuid, a name of up to 50 characters
            // and a one-character Stato, shaped like the same columns in Addetti.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Ponte", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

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

                b.Property<Guid>("IdCentro")
                    .HasColumnName("IdCentro")
                    .HasColumnType("uuid");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<string>("Nome")
                    .IsRequired()
                    .HasColumnType("character varying(50)")
                    .HasMaxLength(50);

                b.Property<string>("Stato")
                    .IsRequired()
                    .HasColumnName("Stato")
                    .HasColumnType("character varying(1)")
                    .HasMaxLength(1);

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("Ponti");
            });

            // Maps the Proprieta aggregate to a table of the same name. The Centri, Clienti and
            // Veicoli tables point back to it through IdProprieta.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                // The code, VAT number and company name are all required unbounded text. None of
                // them is unique or length-checked at the database level.
                b.Property<string>("CodiceProprieta")
                    .IsRequired()
                    .HasColumnName("CodiceProprieta")
                    .HasColumnType("text");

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

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<string>("PartitaIva")
                    .IsRequired()
                    .HasColumnName("PartitaIva")
                    .HasColumnType("text");

                b.Property<string>("RagioneSociale")
                    .IsRequired()
                    .HasColumnName("RagioneSociale")
                    .HasColumnType("text");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("Proprieta");
            });

            // Maps Veicolo to the Veicoli table. It references both a Cliente and a Proprieta by
            // uuid, keeps the plate as text, and stores optional ERP code, driver and manager data
            // as jsonb.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnName("Id")
                    .HasColumnType("uuid");

                // Reuses the CodiceEsterno value object that Cliente stores under the name
                // CodiceEsterno, here held in a column named CodiceErp.
                b.Property<Maybe<ValueObjects.CodiceEsterno>>("CodiceErp")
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

                b.Property<Maybe<ValueObjects.AnagraficaPersona>>("Driver")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<ValueObjects.AnagraficaGestore>>("Gestore")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // The client and property references are plain uuid columns. As with the other Id
                // columns, no relationship is declared, so deleting a Cliente or Proprieta leaves
                // these values unchanged.
                b.Property<Guid>("IdCliente")
                    .HasColumnName("IdCliente")
                    .HasColumnType("uuid");

                b.Property<Guid>("IdProprieta")
                    .HasColumnName("IdProprieta")
                    .HasColumnType("uuid");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<string>("Targa")
                    .IsRequired()
                    .HasColumnName("Targa")
                    .HasColumnType("text");

                // This three-character type sits next to IdCliente on the vehicle row, so it is
                // not read from the Clienti table at query time. Nothing in the schema keeps it
                // equal to that client's Tipo.
                b.Property<string>("TipoCliente")
                    .IsRequired()
                    .HasColumnName("TipoCliente")
                    .HasColumnType("character varying(3)")
                    .HasMaxLength(3);

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                // Last table in the target model. Any entity added to the context later has to
                // show up in a later migration's model, not here.
                b.ToTable("Veicoli");
            });
#pragma warning restore 612, 618
        }
    }
}
