/*
 * Adds a table comment to ControlliMasterCheck and records, for Entity Framework Core, the full
 * relational model that holds once that comment is in place. Up writes the comment and Down clears
 * it. Neither touches columns, keys or data, so running either leaves every row as it was.
 * BuildTargetModel restates every entity mapped by CentroServiziDbContext: store types, required
 * flags, concurrency tokens, indexes, the two cascading parent–child links, and at the end the
 * comment that Up applies. The migrations framework reads this model as the migration's target
 * model, so it has to agree with what Up leaves in the database.
 */
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Priberex.DddInfrastructure.Core;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// Ties the migration to CentroServiziDbContext so the tools apply it only for that context.
    /// The identifier in the Migration attribute orders it among the other migrations, and it is
    /// the value written to the migrations history table once Up has run.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20201111104543_y61")]
    public class ControlliMasterCheckComment : Migration
    {
        /// <summary>
        /// Runs when migrating forward and changes only the table's comment. Npgsql emits a COMMENT
        /// ON TABLE statement for this operation, which PostgreSQL applies without rewriting any
        /// ControlliMasterCheck rows.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The name must be the table name given by ToTable for ControlloMasterCheck in the
            // target model below, or the statement addresses another table, or a missing one, and
            // fails.
            migrationBuilder.AlterTable(
                name: "ControlliMasterCheck",
                comment: "AutomaticEagerLoading");
        }

        /// <summary>
        /// Reverses Up when rolling back past this migration. Only oldComment is passed and the new
        /// comment stays null, which tells the provider to drop the table comment rather than
        /// replace it.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // oldComment repeats the exact text Up wrote, so the operation describes the change
            // from that comment to none.
            migrationBuilder.AlterTable(
                name: "ControlliMasterCheck",
                oldComment: "AutomaticEagerLoading");
        }

        /// <summary>
        /// Describes the whole model as it stands after Up, naming each entity by its full type
        /// name as a string. Each entity block lists columns with their store types, then the key,
        /// indexes and table name. The two relationships come in separate blocks at the end, once
        /// every entity they link has been declared. Editing this method issues no SQL; only Up and
        /// Down change the database.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // The identity strategy affects integer key columns only. Every key below is a uuid,
            // so it has no effect on these tables. MaxIdentifierLength 63 is PostgreSQL's
            // identifier limit, and EF shortens generated names, such as index names, to fit
            // within it.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Addetto belongs to a Centro through the IdCentro uuid. No foreign key or index is
            // declared for that column, so the database neither checks that the Centro exists nor
            // speeds lookups by centro.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
                {
                    // Every entity in this model keys on a Guid stored as PostgreSQL uuid. The
                    // explicit column name only restates the property name.
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // HasMaxLength(50) and character varying(50) agree. PostgreSQL rejects a
                    // longer value with an error instead of truncating it, so a 51-character
                    // Cognome makes the insert or update fail.
                    b.Property<string>("Cognome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // The audit user is a value object written whole into one jsonb column.
                    // IsRequired makes the column NOT NULL, so every row must carry a creator.
                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // ZonedDateTime maps to timestamp with time zone. In PostgreSQL that type
                    // keeps only the instant, not the zone, so a value saved in one zone comes
                    // back as the same instant without its original zone.
                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    // Deleted is a boolean kept with the row, next to DeletedBy and DeletedDate.
                    // The same trio recurs on every aggregate below, but not on the two child
                    // entities at the end.
                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    // Maybe values are mapped to required jsonb columns. The column is NOT NULL,
                    // so an absent DeletedBy cannot be stored as SQL NULL and has to be written as
                    // some JSON value.
                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // DeletedDate is optional and goes to jsonb, unlike CreationDate and
                    // LastModifiedDate, which are timestamp with time zone. SQL date comparisons
                    // and functions therefore do not apply to it without extracting the value from
                    // the document first.
                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<System.Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // LastModifiedDate is non-nullable like CreationDate, so both timestamps need
                    // a value from the first insert on.
                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // Ruolo and Stato each hold a single character. Any longer string is rejected
                    // by the database rather than shortened.
                    b.Property<string>("Ruolo")
                        .IsRequired()
                        .HasColumnName("Ruolo")
                        .HasColumnType("character varying(1)")
                        .HasMaxLength(1);

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("character varying(1)")
                        .HasMaxLength(1);

                    // Version is a concurrency token. EF adds its original value to the WHERE
                    // clause of each UPDATE and DELETE, and when no row matches it throws
                    // DbUpdateConcurrencyException instead of overwriting. numeric(20,0) holds
                    // whole numbers of up to 20 digits, enough for the unsigned 64-bit maximum
                    // 18446744073709551615.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    // HasKey makes Id the primary key, so the database itself rejects a second row
                    // with the same Guid.
                    b.HasKey("Id");

                    // ToTable fixes the table name apart from the entity name. Up refers to its
                    // table by this kind of name, not by the entity type.
                    b.ToTable("Addetti");
                });

            // Centro belongs to a Proprieta through IdProprieta and carries a CodiceCentro. Both
            // are indexed, but neither index is unique, so two Centro rows may share a
            // CodiceCentro.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // text has no length limit, so unlike the Nome columns nothing at the database
                    // level caps CodiceCentro.
                    b.Property<string>("CodiceCentro")
                        .IsRequired()
                        .HasColumnName("CodiceCentro")
                        .HasColumnType("text");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Centro has the same audit layout as Addetto: required jsonb users and
                    // non-null timestamps with time zone.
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

                    b.Property<System.Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Recapito is a required value object, not a Maybe, stored whole as jsonb. A
                    // Centro row cannot be saved without one.
                    b.Property<Domain.Model.ValueObjects.Recapito>("Recapito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // With no method annotation these are default B-tree indexes, which serve
                    // equality and range lookups on the indexed column.
                    b.HasIndex("CodiceCentro");

                    b.HasIndex("IdProprieta");

                    b.ToTable("Centri");
                });

            // Cliente keeps both AnagraficaB2B and AnagraficaB2C as optional jsonb values beside a
            // three-character Tipo. The model itself does not force exactly one of the two to be
            // present.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // AccettazionePrivacy is optional, so a Cliente row may exist with no privacy
                    // record at all.
                    b.Property<Maybe<Domain.Model.ValueObjects.InformativaPrivacy>>("AccettazionePrivacy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Domain.Model.ValueObjects.AnagraficaClienteB2B>>("AnagraficaB2B")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Domain.Model.ValueObjects.AnagraficaClienteB2C>>("AnagraficaB2C")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // External CRM and ERP codes, together with CrmVersion and ErpVersion, are
                    // optional jsonb values. The same four columns recur on SchedaDiLavoro and
                    // Veicolo.
                    b.Property<Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    // CrmVersion is a Maybe of string, so even a plain string ends up in jsonb
                    // rather than a text column.
                    b.Property<Maybe<string>>("CrmVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<string>>("ErpVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdProprieta is a required uuid with a plain index but no foreign key, the
                    // same pattern as on Centro.
                    b.Property<System.Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Tipo allows up to three characters; a fourth makes the write fail.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("character varying(3)")
                        .HasMaxLength(3);

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // The CodiceCrm and CodiceErp indexes use the GIN method. GIN indexes the keys
                    // and values inside each jsonb document and serves containment queries such as
                    // @>, while a B-tree would only compare whole documents.
                    b.HasIndex("CodiceCrm")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("IdProprieta");

                    b.ToTable("Clienti");
                });

            // ConfigurazioneCentro stores per-centro day counts as 32-bit integers. The model
            // declares no range check, so zero and negative values reach the table unchanged.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneCentro", b =>
                {
                    b.Property<System.Guid>("Id")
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

                    // IdCentro is again a required uuid with no index, so finding the
                    // configuration of one centro scans the table.
                    b.Property<System.Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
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

            // MarcaPneumatico has no owner reference column, only a 50-character Nome plus the
            // audit and version columns shared by the aggregates.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MarcaPneumatico", b =>
                {
                    b.Property<System.Guid>("Id")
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

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("MarchePneumatici");
                });

            // MasterCheck is the parent of the ControlliMasterCheck rows; its Controlli collection
            // is named in the relationship at the end. Its three Controllo value objects are
            // required and stored as whole jsonb documents.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Domain.Model.ValueObjects.ControlloFreni>("ControlloFreni")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Domain.Model.ValueObjects.ControlloLampade>("ControlloLampade")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Domain.Model.ValueObjects.ControlloPneumatici>("ControlloPneumatici")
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

                    // Unlike IdCentro on SchedaDiLavoro or IdCliente on Veicolo, this uuid
                    // reference has no index, so lookups of MasterCheck by IdSchedaDiLavoro scan
                    // the table.
                    b.Property<System.Guid>("IdSchedaDiLavoro")
                        .HasColumnName("IdSchedaDiLavoro")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("MasterCheck");
                });

            // ModelloControlloMasterCheck shares several field names with ControlloMasterCheck:
            // Testo, MostraNonVerificabile, MostraPulsantiSiNo, EsitoNegativo as
            // ModelloEsitoNegativo, and Valore as ModelloValore. Each of those child rows has its
            // own columns for them, so changing a ModelloControlloMasterCheck row leaves existing
            // child rows as they are.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Codice is unbounded text without an index or unique constraint, so duplicate
                    // codes are not blocked by the database.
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

                    b.Property<Maybe<Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Here IdCentro is optional and stored as a jsonb Identity, not as a uuid
                    // column as on Addetto or Ponte. In this form it carries no foreign key and no
                    // plain uuid index.
                    b.Property<Maybe<Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // The display flags are non-null booleans. A row always has a definite true or
                    // false for each of them.
                    b.Property<bool>("MostraNonVerificabile")
                        .HasColumnType("boolean");

                    b.Property<bool>("MostraPulsantiSiNo")
                        .HasColumnType("boolean");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // NonModificabile is stored like any other boolean. The model adds no database
                    // rule that blocks updates to rows where it is true.
                    b.Property<bool>("NonModificabile")
                        .HasColumnType("boolean");

                    // Stato and Tipo are unbounded text here, whereas Addetto and Ponte limit
                    // Stato to one character.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("text");

                    // Testo accepts up to 250 characters. A longer text makes the write fail.
                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    // Tipo carries no length limit here, while the Tipo column of
                    // ControlloMasterCheck accepts only two characters.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("text");

                    b.Property<Maybe<Domain.Model.ValueObjects.ModelloValoreControlloMasterCheck>>("Valore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliControlloMasterCheck");
                });

            // ModelloServizio pairs a name and description with a unit price and an optional
            // owning centro.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloServizio", b =>
                {
                    b.Property<System.Guid>("Id")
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

                    // Descrizione is required and limited to 250 characters, so an empty
                    // description must still be a non-null string.
                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    // The optional jsonb IdCentro follows the same pattern as on
                    // ModelloControlloMasterCheck.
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

                    // numeric with no precision or scale keeps exact decimals of any size, so the
                    // column never rounds the price to a fixed number of places.
                    b.Property<decimal>("PrezzoUnitario")
                        .HasColumnName("PrezzoUnitario")
                        .HasColumnType("numeric");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliServizio");
                });

            // PacchettoServizi lists its services in Servizi, a required jsonb collection of
            // identities. Membership lives inside one document per row rather than in a join
            // table.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.PacchettoServizi", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Codice is required text with no index, as on the other model tables.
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

                    // Because Servizi is a single jsonb value, adding or removing one service
                    // rewrites the whole document. No foreign key checks that each listed identity
                    // exists.
                    b.Property<IReadOnlyCollection<Identity>>("Servizi")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("PacchettiServizi");
                });

            // Ponte mirrors Addetto's layout: a required, unindexed IdCentro uuid, a 50-character
            // Nome and a one-character Stato.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Ponte", b =>
                {
                    b.Property<System.Guid>("Id")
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

                    b.Property<System.Guid>("IdCentro")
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

                    // Stato is capped at one character, as on Addetto.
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

            // Proprieta keeps CodiceProprieta, PartitaIva and RagioneSociale as required,
            // unbounded text with no index. None of them is unique at the database level.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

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

                    // PartitaIva is plain text, so the database enforces neither its length nor
                    // its format.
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

            // SchedaDiLavoro refers to a Cliente and a Centro through required, indexed uuid
            // columns. The vehicle and master-check template references are optional jsonb
            // identities. Its Lavori are child rows in the Lavori table, linked at the end.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Maybe<Domain.Model.ValueObjects.IspezioneVeicolo>>("AnalisiVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Appuntamento and AnalisiVeicolo are optional value objects, each stored
                    // whole in one jsonb column.
                    b.Property<Maybe<Domain.Model.ValueObjects.Appuntamento>>("Appuntamento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<Maybe<string>>("CrmVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // LocalDateTime has no zone or offset. DataTermine is a wall-clock value, and
                    // the instant it stands for depends on the zone the reader assumes.
                    b.Property<Maybe<LocalDateTime>>("DataTermine")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<string>>("ErpVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<System.Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<System.Guid>("IdCliente")
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid");

                    // IdTemplateMasterCheck and IdVeicolo are optional jsonb identities, so no
                    // index or foreign key covers them.
                    b.Property<Maybe<Identity>>("IdTemplateMasterCheck")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Identity>>("IdVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<Maybe<Domain.Model.ValueObjects.Note>>("NoteCliente")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Domain.Model.ValueObjects.Note>>("NoteInterne")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Stato is unbounded text on this table.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("text");

                    // TipoCliente repeats Cliente's three-character Tipo limit. The database does
                    // not check that it matches the referenced Cliente row.
                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasColumnName("TipoCliente")
                        .HasColumnType("character varying(3)")
                        .HasMaxLength(3);

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.HasIndex("CodiceCrm")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    // B-tree indexes on the two required uuid references serve fetching all sheets
                    // of one centro or one cliente.
                    b.HasIndex("IdCentro");

                    b.HasIndex("IdCliente");

                    b.ToTable("SchedeDiLavoro");
                });

            // TemplateMasterCheck keeps its checks as a required jsonb collection in Controlli,
            // while a MasterCheck's controls live as separate rows in ControlliMasterCheck.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnName("Codice")
                        .HasColumnType("text");

                    // The whole list of check models is one jsonb document. Its order is whatever
                    // order the serialized collection has.
                    b.Property<IReadOnlyCollection<Domain.Model.ValueObjects.ModelloControlloTemplateMasterCheck>>("Controlli")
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

                    // IdCentro is optional jsonb here, unlike TemplateModelliServizi just below,
                    // where it is a required uuid.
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

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("text");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("TemplateMasterCheck");
                });

            // TemplateModelliServizi holds its Modelli as one jsonb collection and is tied to a
            // Centro by a required, unindexed uuid.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateModelliServizi", b =>
                {
                    b.Property<System.Guid>("Id")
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

                    b.Property<System.Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Modelli is required, so a row always has a collection value. An empty list
                    // is still a non-null document.
                    b.Property<IReadOnlyCollection<Domain.Model.ValueObjects.ModelloServizioTemplateModelliServizi>>("Modelli")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("TemplateModelliServizi");
                });

            // UtenteApi has both IdCentro and IdProprieta as optional jsonb identities. As far as
            // the database is concerned, a row may reference either, both or neither.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.UtenteApi", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<bool>("Abilitato")
                        .HasColumnType("boolean");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    // Culture is required, unbounded text. No list of allowed culture names is
                    // enforced here.
                    b.Property<string>("Culture")
                        .IsRequired()
                        .HasColumnName("Culture")
                        .HasColumnType("text");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Denominazione has the widest bounded column in the model, 128 characters.
                    b.Property<string>("Denominazione")
                        .IsRequired()
                        .HasColumnType("character varying(128)")
                        .HasMaxLength(128);

                    b.Property<string>("Email")
                        .IsRequired()
                        .HasColumnName("Email")
                        .HasColumnType("text");

                    b.Property<Maybe<Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Identity>>("IdProprieta")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Password")
                        .IsRequired()
                        .HasColumnName("Password")
                        .HasColumnType("text");

                    // ResetPasswordToken is an optional value object in jsonb. Clearing it means
                    // storing an empty Maybe, not SQL NULL.
                    b.Property<Maybe<Domain.Model.ValueObjects.ResetPasswordToken>>("ResetPasswordToken")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // UltimoAccesso is an optional LocalDateTime, so it carries no zone, like
                    // DataTermine.
                    b.Property<Maybe<LocalDateTime>>("UltimoAccesso")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Username")
                        .IsRequired()
                        .HasColumnName("Username")
                        .HasColumnType("text");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // Username has the only unique index in the model. The index has no filter, so
                    // a row flagged Deleted still holds its username, and inserting another row
                    // with that username fails.
                    b.HasIndex("Username")
                        .IsUnique();

                    b.ToTable("UtentiApi");
                });

            // Veicolo refers to a Cliente and a Proprieta through required, indexed uuid columns.
            // Driver, Gestore and Informazioni are optional jsonb value objects.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<Maybe<string>>("CrmVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Domain.Model.ValueObjects.AnagraficaPersona>>("Driver")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<string>>("ErpVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Domain.Model.ValueObjects.AnagraficaGestore>>("Gestore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<System.Guid>("IdCliente")
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid");

                    b.Property<System.Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<Maybe<Domain.Model.ValueObjects.InformazioniVeicolo>>("Informazioni")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Targa is required, unbounded text.
                    b.Property<string>("Targa")
                        .IsRequired()
                        .HasColumnName("Targa")
                        .HasColumnType("text");

                    // Tipo is unbounded text here, while TipoCliente next to it is capped at three
                    // characters.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("text");

                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasColumnName("TipoCliente")
                        .HasColumnType("character varying(3)")
                        .HasMaxLength(3);

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.HasIndex("CodiceCrm")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("IdCliente");

                    b.HasIndex("IdProprieta");

                    // Targa is indexed but not unique, so several vehicles may carry the same
                    // plate text. Lookups match exactly and are case-sensitive under PostgreSQL's
                    // default deterministic collations.
                    b.HasIndex("Targa");

                    b.ToTable("Veicoli");
                });

            // ControlloMasterCheck is a child entity, not an aggregate. It has no Version, audit
            // or Deleted columns, and each row hangs off a MasterCheck through MasterCheckId. Its
            // table comment is the only model change this migration makes.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Esito is optional, so a control row can exist before any result is recorded.
                    b.Property<Maybe<Domain.Model.ValueObjects.EsitoControlloMasterCheck>>("Esito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // MasterCheckId is the foreign key column of the relationship declared further
                    // down. Without an explicit column name, the property name is used.
                    b.Property<System.Guid>("MasterCheckId")
                        .HasColumnType("uuid");

                    // The template-derived values are stored on each control row, so every
                    // MasterCheck keeps its own copy.
                    b.Property<Maybe<Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("ModelloEsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Domain.Model.ValueObjects.ModelloValoreControlloMasterCheck>>("ModelloValore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("MostraNonVerificabile")
                        .HasColumnType("boolean");

                    b.Property<bool>("MostraPulsantiSiNo")
                        .HasColumnType("boolean");

                    // Obbligatorio is a stored boolean. No database rule ties it to Esito being
                    // present.
                    b.Property<bool>("Obbligatorio")
                        .HasColumnType("boolean");

                    // Ordine has no uniqueness rule, so two controls of the same MasterCheck may
                    // share a position.
                    b.Property<int>("Ordine")
                        .HasColumnType("integer");

                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    // Tipo on this table accepts at most two characters.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("character varying(2)")
                        .HasMaxLength(2);

                    b.HasKey("Id");

                    // The index on the foreign key speeds loading all controls of one MasterCheck
                    // and finding the rows to remove on cascade delete.
                    b.HasIndex("MasterCheckId");

                    b.ToTable("ControlliMasterCheck");

                    // Records the comment that Up sets, so the target model matches the database
                    // after this migration.
                    b.HasComment("AutomaticEagerLoading");
                });

            // Lavoro is the other child entity, owned by a SchedaDiLavoro through
            // SchedaDiLavoroId. Like ControlloMasterCheck, it has no Version or audit columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceEsterno")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Domain.Model.ValueObjects.Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The assigned Addetto and the ModelloServizio are optional jsonb identities,
                    // so neither is covered by a foreign key.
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

                    // Origine is required, unbounded text.
                    b.Property<string>("Origine")
                        .IsRequired()
                        .HasColumnName("Origine")
                        .HasColumnType("text");

                    // PrezzoUnitario is an optional Importo value object in jsonb, whereas
                    // ModelloServizio stores its price as a plain numeric column.
                    b.Property<Maybe<Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<Domain.Model.ValueObjects.Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // SchedaDiLavoroId is the foreign key column named by the relationship below.
                    b.Property<System.Guid>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("text");

                    b.HasKey("Id");

                    // Lavoro's external code gets a GIN index, like CodiceCrm and CodiceErp on the
                    // aggregates.
                    b.HasIndex("CodiceEsterno")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    // The B-tree index on SchedaDiLavoroId serves loading the Lavori of one sheet
                    // and the cascade delete.
                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("Lavori");
                });

            // This second block for ControlloMasterCheck adds only its relationship. Entity with
            // the same name returns the same builder, so the property block above and this one
            // describe a single entity.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    // Many ControlloMasterCheck rows belong to one MasterCheck, reached through
                    // MasterCheck.Controlli; the null means no navigation back to the parent.
                    // IsRequired keeps MasterCheckId non-nullable, and Cascade deletes the
                    // controls when their MasterCheck row is actually deleted. Setting Deleted
                    // leaves them in place.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                        .WithMany("Controlli")
                        .HasForeignKey("MasterCheckId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    // Same pattern for Lavoro under SchedaDiLavoro.Lavori. A Lavoro cannot exist
                    // without a parent sheet, and a SQL delete of the sheet removes its Lavori
                    // rows with it.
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
