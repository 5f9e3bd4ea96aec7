/*
 * Creates the PostgreSQL table LavoriAggiuntiDalTecnico for CentroServiziDbContext, drops it again
 * when the migration is reverted, and records the full entity model as it stands once that table
 * exists. Up builds the table from a uuid primary key, a few scalar columns and several jsonb
 * columns that hold optional value objects. Down removes the table together with all its rows.
 * BuildTargetModel describes every entity, table, view, index and relationship of the context, but
 * Up and Down change only this one table. EF Core's migrator calls Up when it applies the
 * migration and Down when it reverts it, and records the applied state under the id in the
 * Migration attribute.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;
namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to CentroServiziDbContext, so only that
    /// context's migration set applies it. The Migration attribute gives the id under which EF
    /// records the applied migration in its history table, and migrations are sorted by that id.
    /// Changing the id after the migration has been applied makes EF treat it as a new, pending
    /// migration and try to create the table a second time.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20210107103423_s94")]
    public class AddLavoriAggiuntiDalTecnico : Migration
    {
        /// <summary>
        /// Adds the table in a single CreateTable operation. EF turns the anonymous object into
        /// columns, so each property name becomes a column name exactly as written, with the
        /// PostgreSQL type given beside it. No column passes nullable: true, and the builder's
        /// default for that parameter is false, so every column is created NOT NULL, the jsonb ones
        /// included. An absent Maybe value must therefore be stored as some non-null JSON value,
        /// because SQL NULL is refused.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            
            // The table name here must equal the one given to ToTable for LavoroAggiuntoDalTecnico
            // in BuildTargetModel, and it does. Descrizione is the only column with an explicit
            // length. At 100 characters a description is stored, and at 101 PostgreSQL rejects the
            // insert or update instead of cutting the text. Id has no default value or default
            // SQL, so the uuid for each inserted row has to come from the application side. No
            // SchedaDiLavoroId column is created, which matches the target model.
            migrationBuilder.CreateTable("LavoriAggiuntiDalTecnico",
                table => new
                {
                    Id = table.Column<Guid>(type:"uuid"),
                    Categoria = table.Column<string>(type:"text"),
                    IdModelloLavoro = table.Column<Maybe<Identity>>(type:"jsonb"),
                    IdAddettoAssegnato = table.Column<Maybe<Identity>>(type:"jsonb"),
                    Commento = table.Column<Maybe<Note>>(type:"jsonb"),
                    IdPonteAssegnato = table.Column<Maybe<Identity>>(type:"jsonb"),
                    Descrizione = table.Column<string>(type:"character varying(100)", maxLength:100, nullable:false),
                    PrezzoUnitario = table.Column<Maybe<Importo>>(type:"jsonb"),
                    Quantita = table.Column<Maybe<Quantita>>(type:"jsonb"),
                    Eseguito = table.Column<bool>(type:"boolean"),
                    FirmaEsecuzione = table.Column<Maybe<FirmaAddetto>>(type:"jsonb")
                },
                constraints: table =>
                {
                    // Makes Id the primary key under the explicit name
                    // PK_LavoriAggiuntiDalTecnico. PostgreSQL backs the key with a unique index,
                    // so inserting a second row with the same Guid fails. The lambda picks a
                    // property of the anonymous column object, not of an entity. The comment
                    // argument that follows stores AutomaticEagerLoading as the table comment, and
                    // the target model sets the same text with HasComment, so table and model
                    // agree.
                    table.PrimaryKey("PK_LavoriAggiuntiDalTecnico", x => x.Id);
                },
                comment: "AutomaticEagerLoading");
            
        }

        /// <summary>
        /// Reverts Up by dropping the whole table, so every row in it is lost and this migration
        /// has no means to restore them. In the target model no other table holds a foreign key to
        /// LavoriAggiuntiDalTecnico, so no constraint has to be removed before the drop.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            
            // Only the table name is passed, so the primary key and the table comment go away with
            // the table. DropTable emits no IF EXISTS, so running Down against a database where
            // the table is already missing fails instead of doing nothing.
            migrationBuilder.DropTable("LavoriAggiuntiDalTecnico");
            
        }

        /// <summary>
        /// Describes the complete model the context should have once this migration is applied, and
        /// EF exposes it as the migration's TargetModel. Entities are named by their full type-name
        /// strings, and properties are named by strings with a CLR type argument. The method runs
        /// in a fixed order: global annotations, then each entity's properties, key, indexes and
        /// table or view, then the relationships, then the navigations. Relationships come last, so
        /// both ends of each link are already declared when it is wired.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("Relational:MaxIdentifierLength", 63)
                .HasAnnotation("ProductVersion", "5.0.0")
                .UseIdentityByDefaultColumns();
            
            // Addetto maps to the table Addetti. Every aggregate in this model carries the same
            // audit columns (CreatedBy, CreationDate, LastModifiedBy, LastModifiedDate), the
            // Deleted flag with DeletedBy and DeletedDate, and a Version concurrency token. The
            // remarks made on those columns in this block apply equally to the same columns of the
            // other aggregates.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
            {
                // The Guid key is stored as PostgreSQL uuid. HasColumnName repeats the property
                // name, so the column is still called Id.
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
                // IsRequired makes the column NOT NULL, and HasMaxLength(50) produces character
                // varying(50). A 50-character surname is stored, while a 51-character one makes
                // PostgreSQL reject the write rather than truncate it.
                b.Property<string>("Cognome")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");
            
                // UserInfo is a value object kept whole in one jsonb column. Because it is not
                // wrapped in Maybe and is marked IsRequired, a row cannot be saved without it.
                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // ZonedDateTime is a NodaTime type mapped to timestamp with time zone. PostgreSQL
                // stores that type as an instant, so the column does not keep the zone identifier.
                // A value read back describes the same moment, but not necessarily in the same
                // zone. Being a value type, the property is NOT NULL without an IsRequired call.
                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");
            
                // Deleted is a plain boolean stored beside the jsonb columns DeletedBy and
                // DeletedDate, so it is the one deletion field that can be filtered with an
                // ordinary SQL comparison.
                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");
            
                // Maybe<UserInfo> combined with IsRequired gives a NOT NULL column even though the
                // value is optional. The empty case is therefore written inside the JSON for the
                // Maybe, not as SQL NULL, and a query testing DeletedBy IS NULL matches no row.
                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // DeletedDate holds a ZonedDateTime like CreationDate does, but because it is
                // wrapped in Maybe it is stored as jsonb instead of timestamp with time zone.
                // Range comparisons on it therefore cannot use the timestamp type directly.
                b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // IdCentro is a plain uuid, not a Maybe<Identity>, so every Addetto row carries
                // exactly one centre id. This model declares no foreign key or index for it, so
                // the database does not check that the centre exists.
                b.Property<Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");
            
                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // LastModifiedBy and LastModifiedDate follow the same pattern as the creation
                // pair: the user data goes to jsonb and the moment goes to timestamp with time
                // zone. Both are NOT NULL.
                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");
            
                b.Property<string>("Nome")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");
            
                // Ruolo is a one-character code stored in character varying(1), and anything
                // longer fails at the database. Whatever turns the role into a string must
                // therefore produce exactly one character.
                b.Property<string>("Ruolo")
                    .IsRequired()
                    .HasMaxLength(1)
                    .HasColumnType("character varying(1)")
                    .HasColumnName("Ruolo");
            
                // Stato follows the same one-character rule as Ruolo. It is NOT NULL, so every
                // Addetto row needs a state code.
                b.Property<string>("Stato")
                    .IsRequired()
                    .HasMaxLength(1)
                    .HasColumnType("character varying(1)")
                    .HasColumnName("Stato");
            
                // Version is a decimal marked as a concurrency token and stored as numeric(20,0),
                // which holds whole numbers of up to 20 digits, enough for 18446744073709551615.
                // EF adds the loaded value to the WHERE clause of each UPDATE and DELETE. If EF
                // loaded 7 and the row now holds 8, no row matches and SaveChanges throws
                // DbUpdateConcurrencyException instead of overwriting the newer row.
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");
            
                // The primary key is Id alone. The audit and version columns are not part of it.
                b.HasKey("Id");
            
                // The entity name and the table name differ (Addetto and Addetti), so raw SQL must
                // use the table name given here.
                b.ToTable("Addetti");
            });
            
            // Centro maps to Centri. Beside the audit columns it holds a code, a Proprieta id, an
            // optional ERP name and contact data.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
                // CodiceCentro is text with no length cap, so the database enforces only NOT NULL
                // on it. The index declared on it further down is not unique, so the database
                // allows two centres with the same code.
                b.Property<string>("CodiceCentro")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("CodiceCentro");
            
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
            
                // IdProprieta is a required uuid with no foreign key in this model. The non-unique
                // index declared below makes lookups and joins by it cheap.
                b.Property<Guid>("IdProprieta")
                    .HasColumnType("uuid")
                    .HasColumnName("IdProprieta");
            
                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");
            
                // An optional string is still stored as jsonb rather than text, so NomeErp is a
                // JSON value in a NOT NULL column, and comparing it with plain text needs a
                // JSON-aware query.
                b.Property<Maybe<string>>("NomeErp")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // Recapito is a required value object that is not wrapped in Maybe, so every
                // Centro row carries its contact data as JSON.
                b.Property<Recapito>("Recapito")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");
            
                b.HasKey("Id");
            
                // The indexes on CodiceCentro and IdProprieta use the default B-tree method and
                // serve equality lookups and joins. EF names them IX_Centri_CodiceCentro and
                // IX_Centri_IdProprieta by convention.
                b.HasIndex("CodiceCentro");
            
                b.HasIndex("IdProprieta");
            
                b.ToTable("Centri");
            });
            
            // Cliente maps to Clienti. It keeps two optional registry value objects, one for B2B
            // and one for B2C, beside a three-character Tipo code. Nothing in the mapping ties
            // Tipo to which of the two registries is filled.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
                // The privacy acceptance is optional and kept as one JSON value, so the database
                // cannot query its inner fields without JSON operators.
                b.Property<Maybe<InformativaPrivacy>>("AccettazionePrivacy")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<AnagraficaClienteB2B>>("AnagraficaB2B")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<AnagraficaClienteB2C>>("AnagraficaB2C")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // CodiceCrm and CodiceErp hold optional external codes as jsonb. The GIN indexes
                // declared on them below let PostgreSQL answer jsonb containment (@>) queries
                // without reading every row.
                b.Property<Maybe<CodiceEsterno>>("CodiceCrm")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<CodiceEsterno>>("CodiceErp")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");
            
                // CrmVersion and ErpVersion are optional strings stored as jsonb next to the two
                // external codes. The mapping sets no rule linking a version to its code.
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
            
                b.Property<Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");
            
                // Cliente stores both IdCentro and IdProprieta as plain required uuids, but only
                // IdProprieta gets an index below.
                b.Property<Guid>("IdProprieta")
                    .HasColumnType("uuid")
                    .HasColumnName("IdProprieta");
            
                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");
            
                // Tipo holds at most three characters, and a longer code fails at the database.
                // TipoCliente on SchedaDiLavoro and Veicolo, and the matching columns of the
                // views, use the same varchar(3), so a client type code fits all of them.
                b.Property<string>("Tipo")
                    .IsRequired()
                    .HasMaxLength(3)
                    .HasColumnType("character varying(3)")
                    .HasColumnName("Tipo");
            
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");
            
                b.HasKey("Id");
            
                // A GIN index indexes the keys and values inside the jsonb document, which a
                // B-tree index on the whole value cannot do. It is not unique, so two clients may
                // hold the same CRM code.
                b.HasIndex("CodiceCrm")
                    .HasMethod("gin");
            
                b.HasIndex("CodiceErp")
                    .HasMethod("gin");
            
                // A plain B-tree index on IdProprieta, named IX_Clienti_IdProprieta by convention.
                b.HasIndex("IdProprieta");
            
                b.ToTable("Clienti");
            });
            
            // ConfigurazioneCentro maps to ConfigurazioniCentro. Besides the audit columns it
            // holds a centre id and two day counts.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneCentro", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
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
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");
            
                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");
            
                // NumeroGiorniFuturi and NumeroGiorniPassati are 32-bit integers and NOT NULL
                // because int is a value type. The mapping sets no range, so the database accepts
                // zero and negative values.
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
            
            // ConfigurazioneSistema maps to ConfigurazioniSistema and holds a default template id
            // and a language code.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneSistema", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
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
            
                // IdTemplateMasterCheckPredefinito is a required uuid with no foreign key to
                // TemplateMasterCheck in this model, so the database does not check that the
                // template exists.
                b.Property<Guid>("IdTemplateMasterCheckPredefinito")
                    .HasColumnType("uuid")
                    .HasColumnName("IdTemplateMasterCheckPredefinito");
            
                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");
            
                // Lingua is NOT NULL text with no length limit, so any non-null string passes the
                // database.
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
            
            // MarcaPneumatico maps to MarchePneumatici and holds only a name next to the audit and
            // version columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MarcaPneumatico", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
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
            
                // Nome holds up to 50 characters. The tyre entities below copy a brand name into
                // their own NomeMarca columns of the same width, so a brand name that fits here
                // also fits there.
                b.Property<string>("Nome")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");
            
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");
            
                b.HasKey("Id");
            
                b.ToTable("MarchePneumatici");
            });
            
            // MasterCheck maps to a table of the same name. It owns its ControlloMasterCheck rows
            // through the Controlli collection, which is wired in the relationship section at the
            // end of this method.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
                // ChilometriValidati is a plain NOT NULL boolean, so it can be filtered directly
                // in SQL.
                b.Property<bool>("ChilometriValidati")
                    .HasColumnType("boolean");
            
                // ControlloFreni, ControlloLampade and ControlloPneumatici are required value
                // objects without Maybe, each serialized whole into its own jsonb column. Changing
                // one field inside any of them writes that whole column value again.
                b.Property<ControlloFreni>("ControlloFreni")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<ControlloLampade>("ControlloLampade")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<ControlloPneumatici>("ControlloPneumatici")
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
            
                // IdSchedaDiLavoro is a required uuid with neither index nor foreign key in this
                // model, so the database keeps no link between a MasterCheck and its
                // SchedaDiLavoro.
                b.Property<Guid>("IdSchedaDiLavoro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdSchedaDiLavoro");
            
                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");
            
                // Validato and ValidatoConErrori are independent booleans. The mapping does not
                // stop both from being true or both from being false.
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
            
            // ModelloControlloMasterCheck maps to ModelliControlloMasterCheck and describes one
            // check: its code, text, type, state, display flags and optional value and
            // negative-result settings.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b =>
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
            
                // EsitoNegativo is an optional value object in jsonb. ControlloMasterCheck keeps
                // the same type in its ModelloEsitoNegativo column.
                b.Property<Maybe<EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // Here IdCentro is a Maybe<Identity> in jsonb, unlike the plain uuid IdCentro of
                // Addetto or Ponte. A row may therefore have no centre, and a filter by centre
                // compares JSON values rather than uuids.
                b.Property<Maybe<Identity>>("IdCentro")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<ZonedDateTime>("LastModifiedDate")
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
            
                // Stato here is unbounded text, whereas Addetto and Ponte limit their Stato to one
                // character. The width rule for the state differs between entities.
                b.Property<string>("Stato")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Stato");
            
                // Testo holds up to 250 characters. ControlloMasterCheck and
                // ModelloControlloTemplateMasterCheckView use the same limit for their Testo
                // columns.
                b.Property<string>("Testo")
                    .IsRequired()
                    .HasMaxLength(250)
                    .HasColumnType("character varying(250)");
            
                b.Property<string>("Tipo")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Tipo");
            
                // Valore is an optional value object in jsonb. Its type matches ModelloValore on
                // ControlloMasterCheck and Valore on the template view.
                b.Property<Maybe<ModelloValoreControlloMasterCheck>>("Valore")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");
            
                b.HasKey("Id");
            
                b.ToTable("ModelliControlloMasterCheck");
            });
            
            // ModelloServizio maps to ModelliServizio and describes a service template: code,
            // name, description, work category, a seasonal-change flag and an optional unit price.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloServizio", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
                // CambioStagionale is a NOT NULL boolean. Lavoro and ModelloServizioView carry a
                // column of the same name and type.
                b.Property<bool>("CambioStagionale")
                    .HasColumnType("boolean");
            
                // CategoriaLavoro is NOT NULL text with no length limit, and the mapping does not
                // restrict which strings it may hold.
                b.Property<string>("CategoriaLavoro")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("CategoriaLavoro");
            
                b.Property<string>("Codice")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Codice");
            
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
                    .HasMaxLength(250)
                    .HasColumnType("character varying(250)");
            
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
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");
            
                // An optional price in jsonb. The same Maybe<Importo> shape is used for
                // PrezzoUnitario on Lavoro, LavoroAddizionale, LavoroAggiuntoDalTecnico,
                // LavoroView and ModelloServizioView.
                b.Property<Maybe<Importo>>("PrezzoUnitario")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");
            
                b.HasKey("Id");
            
                b.ToTable("ModelliServizio");
            });
            
            // PacchettoServizi maps to PacchettiServizi and groups services by keeping their ids
            // in a list.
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
                    .HasMaxLength(250)
                    .HasColumnType("character varying(250)");
            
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
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");
            
                // Servizi is an ImmutableList<Identity> kept in a single jsonb column. There is no
                // join table and no foreign key, so the database keeps no link between these ids
                // and the ModelliServizio rows.
                b.Property<ImmutableList<Identity>>("Servizi")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");
            
                b.HasKey("Id");
            
                b.ToTable("PacchettiServizi");
            });
            
            // Ponte maps to Ponti and carries a centre id, a name and a one-character state.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Ponte", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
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
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");
            
                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");
            
                b.Property<string>("Nome")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");
            
                // Like Stato on Addetto, this is a single character, and anything longer is
                // rejected.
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
            
            // Proprieta maps to a table of the same name and holds a code, company name and VAT
            // number.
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
            
                // PartitaIva is NOT NULL text with no length limit and no unique index, so the
                // database allows two rows with the same number.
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
            
            // SchedaDiLavoro maps to SchedeDiLavoro and is the parent of six child tables: Lavori,
            // LavoriAddizionali and the four tyre tables, all linked through SchedaDiLavoroId. Its
            // optional data sits in Maybe jsonb columns. The centre, client and template ids,
            // Stato, TipoCliente, OrigineErp, the audit dates and Version are ordinary columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
                // Appuntamento is an optional value object in jsonb. SchedaDiLavoroView exposes
                // the same value together with separate date and time columns.
                b.Property<Maybe<Appuntamento>>("Appuntamento")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<CodiceEsterno>>("CodiceCrm")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<CodiceEsterno>>("CodiceErp")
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
            
                // DataProssimaRevisione is a NodaTime YearMonth, a month of a year with no day, so
                // no day number is ever stored. Because it is wrapped in Maybe, it is kept in
                // jsonb.
                b.Property<Maybe<YearMonth>>("DataProssimaRevisione")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // DataTermine is a LocalDateTime: a date and clock time with no zone or offset,
                // unlike the ZonedDateTime audit columns. Turning it into an instant needs a zone
                // taken from somewhere else.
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
            
                b.Property<Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");
            
                // IdCliente is a required uuid with a B-tree index declared below but no foreign
                // key, so lookups by client are indexed while the database does not check that the
                // client exists.
                b.Property<Guid>("IdCliente")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCliente");
            
                // IdTemplateMasterCheck is required and has no foreign key or index, unlike
                // IdCliente.
                b.Property<Guid>("IdTemplateMasterCheck")
                    .HasColumnType("uuid")
                    .HasColumnName("IdTemplateMasterCheck");
            
                // IdVeicolo is optional, unlike IdCliente, so a SchedaDiLavoro can exist without a
                // vehicle. It is stored as jsonb, not as uuid.
                b.Property<Maybe<Identity>>("IdVeicolo")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<IspezioneVeicolo>>("IspezioneVeicolo")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // KilometriAttuali is an optional value object in jsonb. SchedaDiLavoroView
                // exposes it under the same name.
                b.Property<Maybe<Kilometri>>("KilometriAttuali")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");
            
                b.Property<Maybe<Note>>("NoteCliente")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Note>>("NoteInterne")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // OrigineErp is a NOT NULL boolean, so every row states whether it came from the
                // ERP or not.
                b.Property<bool>("OrigineErp")
                    .HasColumnType("boolean");
            
                b.Property<string>("Stato")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Stato");
            
                // TipoCliente uses the same three-character width as Tipo on Cliente.
                b.Property<string>("TipoCliente")
                    .IsRequired()
                    .HasMaxLength(3)
                    .HasColumnType("character varying(3)")
                    .HasColumnName("TipoCliente");
            
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");
            
                b.HasKey("Id");
            
                // The GIN indexes on the two external codes support jsonb containment queries, as
                // on Cliente and Veicolo.
                b.HasIndex("CodiceCrm")
                    .HasMethod("gin");
            
                b.HasIndex("CodiceErp")
                    .HasMethod("gin");
            
                // B-tree indexes on IdCentro and IdCliente, named IX_SchedeDiLavoro_IdCentro and
                // IX_SchedeDiLavoro_IdCliente by convention.
                b.HasIndex("IdCentro");
            
                b.HasIndex("IdCliente");
            
                b.ToTable("SchedeDiLavoro");
            });
            
            // TemplateMasterCheck maps to a table of the same name and keeps its checks inside the
            // row.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
                b.Property<string>("Codice")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Codice");
            
                // Controlli is an ImmutableList of ModelloControlloTemplateMasterCheck stored in
                // one jsonb column. A template's checks therefore live inside the template row,
                // whereas a MasterCheck's ControlloMasterCheck items have their own table with a
                // foreign key.
                b.Property<ImmutableList<ModelloControlloTemplateMasterCheck>>("Controlli")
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
            
            // TemplateModelliServizi maps to a table of the same name and keeps its service models
            // as a list inside the row.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateModelliServizi", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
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
            
                // Unlike TemplateMasterCheck, this template has a required plain uuid IdCentro, so
                // it always belongs to one centre id.
                b.Property<Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");
            
                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");
            
                // Modelli is an ImmutableList stored whole in jsonb. Adding or removing one entry
                // writes the entire list again.
                b.Property<ImmutableList<ModelloServizioTemplateModelliServizi>>("Modelli")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");
            
                b.HasKey("Id");
            
                b.ToTable("TemplateModelliServizi");
            });
            
            // UtenteApi maps to UtentiApi and holds login data, contact data, an enabled flag and
            // optional links to a centre and a Proprieta.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.UtenteApi", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
                // Abilitato is a NOT NULL boolean, so each row states explicitly whether the user
                // is enabled.
                b.Property<bool>("Abilitato")
                    .HasColumnType("boolean");
            
                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");
            
                // Culture is NOT NULL text with no length limit.
                b.Property<string>("Culture")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Culture");
            
                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");
            
                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // Denominazione may be up to 128 characters, a wider limit than the 50-character
                // names elsewhere in this model.
                b.Property<string>("Denominazione")
                    .IsRequired()
                    .HasMaxLength(128)
                    .HasColumnType("character varying(128)");
            
                // Email is NOT NULL text with no index or uniqueness rule, so two users may share
                // an address.
                b.Property<string>("Email")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Email");
            
                // IdCentro and IdProprieta are both optional jsonb values, so a user row may be
                // tied to a centre, to a Proprieta, to both or to neither.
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
                    .HasColumnType("text")
                    .HasColumnName("Password");
            
                // ResetPasswordToken is an optional value object in jsonb.
                b.Property<Maybe<ResetPasswordToken>>("ResetPasswordToken")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // UltimoAccesso is an optional LocalDateTime, so it carries no zone or offset,
                // unlike the audit dates.
                b.Property<Maybe<LocalDateTime>>("UltimoAccesso")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // Username is NOT NULL text and is the target of the unique index below.
                b.Property<string>("Username")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Username");
            
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");
            
                b.HasKey("Id");
            
                // This is the only unique index in the model apart from the primary keys.
                // PostgreSQL rejects a second row with the same Username, comparing text
                // case-sensitively, so names that differ only in letter case are both accepted.
                b.HasIndex("Username")
                    .IsUnique();
            
                b.ToTable("UtentiApi");
            });
            
            // Veicolo maps to Veicoli. It links a vehicle to a client, a centre and a Proprieta by
            // plain uuids and keeps its driver, manager and vehicle details as optional JSON.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
                b.Property<Maybe<CodiceEsterno>>("CodiceCrm")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<CodiceEsterno>>("CodiceErp")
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
            
                // Driver and Gestore are optional registry value objects in jsonb. VeicoloView
                // exposes their names as separate text columns.
                b.Property<Maybe<AnagraficaPersona>>("Driver")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<string>>("ErpVersion")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<AnagraficaGestore>>("Gestore")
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
            
                b.Property<Maybe<InformazioniVeicolo>>("Informazioni")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");
            
                // Targa is NOT NULL text. The B-tree index on it below is not unique, so two
                // vehicles may have the same plate as far as the database is concerned.
                b.Property<string>("Targa")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Targa");
            
                b.Property<string>("Tipo")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Tipo");
            
                // Like TipoCliente on SchedaDiLavoro, this is limited to three characters.
                b.Property<string>("TipoCliente")
                    .IsRequired()
                    .HasMaxLength(3)
                    .HasColumnType("character varying(3)")
                    .HasColumnName("TipoCliente");
            
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");
            
                b.HasKey("Id");
            
                // There are two GIN indexes on the jsonb codes and three B-tree indexes on
                // IdCliente, IdProprieta and Targa. IdCentro has no index here.
                b.HasIndex("CodiceCrm")
                    .HasMethod("gin");
            
                b.HasIndex("CodiceErp")
                    .HasMethod("gin");
            
                b.HasIndex("IdCliente");
            
                b.HasIndex("IdProprieta");
            
                b.HasIndex("Targa");
            
                b.ToTable("Veicoli");
            });
            
            // ControlloMasterCheck is a child entity stored in ControlliMasterCheck, one row per
            // check inside a MasterCheck. Unlike the aggregates it has no audit columns and no
            // Version token.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
                b.Property<Maybe<EsitoControlloMasterCheck>>("Esito")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // MasterCheckId is a non-nullable Guid, which makes the link to MasterCheck
                // required. It has no HasColumnName call, so the column uses the property name.
                b.Property<Guid>("MasterCheckId")
                    .HasColumnType("uuid");
            
                // ModelloEsitoNegativo and ModelloValore hold the template settings as optional
                // jsonb values with the same types as EsitoNegativo and Valore on
                // ModelloControlloMasterCheck.
                b.Property<Maybe<EsitoNegativoModelloControlloMasterCheck>>("ModelloEsitoNegativo")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<ModelloValoreControlloMasterCheck>>("ModelloValore")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<bool>("MostraNonVerificabile")
                    .HasColumnType("boolean");
            
                b.Property<bool>("MostraPulsantiSiNo")
                    .HasColumnType("boolean");
            
                b.Property<bool>("Obbligatorio")
                    .HasColumnType("boolean");
            
                // Ordine is a NOT NULL integer. The database does not require distinct values
                // within one MasterCheck, so two checks of the same MasterCheck may share an
                // Ordine value.
                b.Property<int>("Ordine")
                    .HasColumnType("integer");
            
                b.Property<string>("Testo")
                    .IsRequired()
                    .HasMaxLength(250)
                    .HasColumnType("character varying(250)");
            
                // Tipo holds at most two characters here, narrower than the unbounded Tipo of
                // ModelloControlloMasterCheck.
                b.Property<string>("Tipo")
                    .IsRequired()
                    .HasMaxLength(2)
                    .HasColumnType("character varying(2)")
                    .HasColumnName("Tipo");
            
                b.HasKey("Id");
            
                // EF indexes foreign key columns by convention. The index on MasterCheckId speeds
                // loading a MasterCheck's checks and the cascade delete from MasterCheck.
                b.HasIndex("MasterCheckId");
            
                b.ToTable("ControlliMasterCheck");
            
                // Sets AutomaticEagerLoading as the table comment. Every child entity in this
                // model carries the same comment, and none of the aggregates does.
                b.HasComment("AutomaticEagerLoading");
            });
            
            // Lavoro maps to Lavori and is one work item of a SchedaDiLavoro, with an optional ERP
            // article code, category, line number, price, quantity, assignments and execution
            // signature.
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
            
                // CategoriaErp is an optional string kept as jsonb, next to the required text
                // Categoria.
                b.Property<Maybe<string>>("CategoriaErp")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<CodiceEsterno>>("CodiceArticolo")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Note>>("Commento")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<string>("Descrizione")
                    .IsRequired()
                    .HasMaxLength(100)
                    .HasColumnType("character varying(100)");
            
                b.Property<bool>("Eseguito")
                    .HasColumnType("boolean");
            
                b.Property<Maybe<FirmaAddetto>>("FirmaEsecuzione")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Identity>>("IdAddettoAssegnato")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Identity>>("IdModelloLavoro")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Identity>>("IdPonteAssegnato")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // NumeroRigaErp is an optional integer, stored as jsonb because it is wrapped in
                // Maybe, so SQL cannot compare it numerically without extracting it from the JSON.
                b.Property<Maybe<int>>("NumeroRigaErp")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Importo>>("PrezzoUnitario")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Quantita>>("Quantita")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // SchedaDiLavoroId is a nullable Guid, which makes the link to SchedaDiLavoro
                // optional. A Lavoro row may therefore exist without a parent.
                b.Property<Guid?>("SchedaDiLavoroId")
                    .HasColumnType("uuid");
            
                b.HasKey("Id");
            
                // The GIN index on CodiceArticolo allows jsonb containment lookups by article
                // code. The B-tree index on SchedaDiLavoroId serves loading a card's work items
                // and the cascade delete.
                b.HasIndex("CodiceArticolo")
                    .HasMethod("gin");
            
                b.HasIndex("SchedaDiLavoroId");
            
                b.ToTable("Lavori");
            
                b.HasComment("AutomaticEagerLoading");
            });
            
            // LavoroAddizionale maps to LavoriAddizionali. It has the same shape as Lavoro except
            // that CambioStagionale and NumeroRigaErp are missing and Descrizione is limited to 50
            // characters instead of 100.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAddizionale", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
                b.Property<string>("Categoria")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Categoria");
            
                b.Property<Maybe<string>>("CategoriaErp")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<CodiceEsterno>>("CodiceArticolo")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Note>>("Commento")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // A 60-character description fits Lavori and LavoriAggiuntiDalTecnico but is
                // rejected here because of the 50-character limit.
                b.Property<string>("Descrizione")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");
            
                b.Property<bool>("Eseguito")
                    .HasColumnType("boolean");
            
                b.Property<Maybe<FirmaAddetto>>("FirmaEsecuzione")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Identity>>("IdAddettoAssegnato")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Identity>>("IdModelloLavoro")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Identity>>("IdPonteAssegnato")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Importo>>("PrezzoUnitario")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Quantita>>("Quantita")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Guid?>("SchedaDiLavoroId")
                    .HasColumnType("uuid");
            
                b.HasKey("Id");
            
                b.HasIndex("CodiceArticolo")
                    .HasMethod("gin");
            
                b.HasIndex("SchedaDiLavoroId");
            
                b.ToTable("LavoriAddizionali");
            
                b.HasComment("AutomaticEagerLoading");
            });
            
            // LavoroAggiuntoDalTecnico is the entity whose table Up creates. Its 11 properties
            // match the 11 columns of Up one for one in name, type and required state. It has no
            // CodiceArticolo, CategoriaErp or SchedaDiLavoroId, and the relationship section
            // declares no link for it, so no cascade reaches this table.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAggiuntoDalTecnico", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
                b.Property<string>("Categoria")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Categoria");
            
                b.Property<Maybe<Note>>("Commento")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // The 100-character limit matches the character varying(100) column created in Up.
                b.Property<string>("Descrizione")
                    .IsRequired()
                    .HasMaxLength(100)
                    .HasColumnType("character varying(100)");
            
                b.Property<bool>("Eseguito")
                    .HasColumnType("boolean");
            
                b.Property<Maybe<FirmaAddetto>>("FirmaEsecuzione")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Identity>>("IdAddettoAssegnato")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Identity>>("IdModelloLavoro")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Identity>>("IdPonteAssegnato")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Importo>>("PrezzoUnitario")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Quantita>>("Quantita")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // The key on Id corresponds to PK_LavoriAggiuntiDalTecnico in Up.
                b.HasKey("Id");
            
                // The table name equals the one passed to CreateTable and DropTable in this
                // migration.
                b.ToTable("LavoriAggiuntiDalTecnico");
            
                // The same comment text that Up passes to CreateTable, so the model and the
                // created table carry an identical comment.
                b.HasComment("AutomaticEagerLoading");
            });
            
            // PneumaticoInDeposito maps to PneumaticiInDeposito and describes a stored tyre:
            // brand, size, model, position, rim type, location, wear and a used flag.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInDeposito", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
                // Cai is an optional string in jsonb. All four tyre entities carry it.
                b.Property<Maybe<string>>("Cai")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<string>("Categoria")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Categoria");
            
                // IdMarca refers to a brand by id without a foreign key, and NomeMarca keeps the
                // brand name in this row. Changing a MarcaPneumatico therefore does not change
                // names already stored in tyre rows.
                b.Property<Guid>("IdMarca")
                    .HasColumnType("uuid")
                    .HasColumnName("IdMarca");
            
                // Misura is a required value object in jsonb, so each tyre row carries a size.
                b.Property<MisuraPneumatico>("Misura")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<string>>("Modello")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<string>("NomeMarca")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");
            
                // Posizione is optional and stored as jsonb here, whereas PneumaticoInUso and
                // PneumaticoSmontato store a required text Posizione.
                b.Property<Maybe<PosizionePneumatico>>("Posizione")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Guid?>("SchedaDiLavoroId")
                    .HasColumnType("uuid");
            
                b.Property<Maybe<TipoCerchioPneumatico>>("TipoCerchio")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<string>>("Ubicazione")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<UsuraPneumatico>>("Usura")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // Utilizzato is a NOT NULL boolean and has no counterpart in the other tyre
                // tables.
                b.Property<bool>("Utilizzato")
                    .HasColumnType("boolean");
            
                b.HasKey("Id");
            
                b.HasIndex("SchedaDiLavoroId");
            
                b.ToTable("PneumaticiInDeposito");
            
                b.HasComment("AutomaticEagerLoading");
            });
            
            // PneumaticoInUso maps to PneumaticiInUso and describes a mounted tyre with a required
            // position and an optional link to a work item.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInUso", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
                b.Property<Maybe<string>>("Cai")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<string>("Categoria")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Categoria");
            
                // IdLavoro is an optional Identity in jsonb with no foreign key to Lavori.
                b.Property<Maybe<Identity>>("IdLavoro")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Guid>("IdMarca")
                    .HasColumnType("uuid")
                    .HasColumnName("IdMarca");
            
                b.Property<MisuraPneumatico>("Misura")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<string>>("Modello")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<string>("NomeMarca")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");
            
                // Posizione is required text with no length limit.
                b.Property<string>("Posizione")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Posizione");
            
                b.Property<Guid?>("SchedaDiLavoroId")
                    .HasColumnType("uuid");
            
                b.Property<Maybe<UsuraPneumatico>>("Usura")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.HasKey("Id");
            
                b.HasIndex("SchedaDiLavoroId");
            
                b.ToTable("PneumaticiInUso");
            
                b.HasComment("AutomaticEagerLoading");
            });
            
            // PneumaticoSmontato maps to PneumaticiSmontati. It has the same shape as
            // PneumaticoInUso plus a required Destinazione.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoSmontato", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
                b.Property<Maybe<string>>("Cai")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<string>("Categoria")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Categoria");
            
                // Destinazione is NOT NULL text, so every removed tyre row states a destination.
                b.Property<string>("Destinazione")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Destinazione");
            
                b.Property<Maybe<Identity>>("IdLavoro")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Guid>("IdMarca")
                    .HasColumnType("uuid")
                    .HasColumnName("IdMarca");
            
                b.Property<MisuraPneumatico>("Misura")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<string>>("Modello")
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
            
                b.Property<Maybe<UsuraPneumatico>>("Usura")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.HasKey("Id");
            
                b.HasIndex("SchedaDiLavoroId");
            
                b.ToTable("PneumaticiSmontati");
            
                b.HasComment("AutomaticEagerLoading");
            });
            
            // PneumaticoVenduto maps to PneumaticiVenduti. It has no Usura and no Posizione, but
            // it has a Montato flag.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoVenduto", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
                b.Property<Maybe<string>>("Cai")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<string>("Categoria")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Categoria");
            
                // Unlike the mounted and removed tyres, IdLavoro here is a required plain uuid, so
                // every sold tyre row names a work item id.
                b.Property<Guid>("IdLavoro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdLavoro");
            
                b.Property<Guid>("IdMarca")
                    .HasColumnType("uuid")
                    .HasColumnName("IdMarca");
            
                b.Property<MisuraPneumatico>("Misura")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<string>>("Modello")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // Montato is a NOT NULL boolean.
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
            
            // ClienteView is mapped with ToView, so EF migrations neither create nor change
            // ViewClienti, and queries read from it. Its columns are flattened strings such as
            // Denominazione, Comune, Provincia, Cellulare and Email, instead of the jsonb
            // registries of Cliente.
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
            
                // A key on Id lets EF track and distinguish the rows it reads from the view.
                b.HasKey("Id");
            
                b.ToView("ViewClienti");
            });
            
            // LavoroView reads from ViewLavori and adds the assigned worker and lift as text
            // (AddettoAssegnato, PonteAssegnato) next to their ids.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.LavoroView", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
                // AddettoAssegnato is declared as a required string, so the model expects the view
                // to supply a non-null value for every row.
                b.Property<string>("AddettoAssegnato")
                    .IsRequired()
                    .HasColumnType("text");
            
                b.Property<string>("Categoria")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Categoria");
            
                b.Property<Maybe<string>>("CategoriaErp")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<CodiceEsterno>>("CodiceArticolo")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Note>>("Commento")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<string>("Descrizione")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");
            
                b.Property<bool>("Eseguito")
                    .HasColumnType("boolean");
            
                b.Property<Maybe<Identity>>("IdAddettoAssegnato")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Identity>>("IdPonteAssegnato")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<int>>("NumeroRigaErp")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // PonteAssegnato is also a required string beside the optional IdPonteAssegnato.
                b.Property<string>("PonteAssegnato")
                    .IsRequired()
                    .HasColumnType("text");
            
                b.Property<Maybe<Importo>>("PrezzoUnitario")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Quantita>>("Quantita")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.HasKey("Id");
            
                b.ToView("ViewLavori");
            });
            
            // Reads from ViewModelliControlloTemplateMasterCheck. It has one row per check with
            // the TemplateId it belongs to, unlike TemplateMasterCheck, where the checks sit
            // inside a jsonb list.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.ModelloControlloTemplateMasterCheckView", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
                b.Property<string>("Codice")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Codice");
            
                b.Property<Maybe<EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Identity>>("IdCentro")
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
            
                // TemplateId is a required uuid, so each row of the view names the template it
                // belongs to.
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
            
                b.Property<Maybe<ModelloValoreControlloMasterCheck>>("Valore")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.HasKey("Id");
            
                b.ToView("ViewModelliControlloTemplateMasterCheck");
            });
            
            // ModelloServizioView reads from ViewModelliServizi. It pairs the fields of
            // ModelloServizio with the id and centre of a TemplateModelliServizi.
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
            
                b.Property<Maybe<Identity>>("IdCentro")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // IdCentroTemplateModelliServizi and IdTemplateModelliServizi are required uuids,
                // while the model's own IdCentro stays an optional jsonb value.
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
            
                b.Property<Maybe<Importo>>("PrezzoUnitario")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.HasKey("Id");
            
                b.ToView("ViewModelliServizi");
            });
            
            // SchedaDiLavoroView reads from ViewSchedeDiLavoro. It flattens a work card with its
            // client name, vehicle data, appointment date and time, work descriptions and work
            // count.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.SchedaDiLavoroView", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");
            
                // AnalisiVeicolo has the IspezioneVeicolo type that SchedaDiLavoro stores under
                // the name IspezioneVeicolo.
                b.Property<Maybe<IspezioneVeicolo>>("AnalisiVeicolo")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Appuntamento>>("Appuntamento")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // DataAppuntamento is a nullable NodaTime LocalDate mapped to SQL date, so it is
                // null when the view has no appointment date.
                b.Property<LocalDate?>("DataAppuntamento")
                    .HasColumnType("date");
            
                b.Property<Maybe<LocalDateTime>>("DataTermine")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<string>("DenominazioneCliente")
                    .IsRequired()
                    .HasColumnType("text");
            
                // DescrizioniLavori is a sequence of strings read from one jsonb column.
                b.Property<IEnumerable<string>>("DescrizioniLavori")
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
            
                b.Property<Maybe<InformazioniVeicolo>>("InformazioniVeicolo")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                b.Property<Maybe<Kilometri>>("KilometriAttuali")
                    .IsRequired()
                    .HasColumnType("jsonb");
            
                // NumeroLavori is a NOT NULL integer.
                b.Property<int>("NumeroLavori")
                    .HasColumnType("integer");
            
                // OraAppuntamento is a nullable LocalTime mapped to SQL time, paired with
                // DataAppuntamento.
                b.Property<LocalTime?>("OraAppuntamento")
                    .HasColumnType("time");
            
                b.Property<string>("Stato")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Stato");
            
                // Targa has no IsRequired call here, so the view's column may be null, unlike
                // Targa on Veicolo and VeicoloView.
                b.Property<string>("Targa")
                    .HasColumnType("text");
            
                b.Property<string>("TipoCliente")
                    .IsRequired()
                    .HasMaxLength(3)
                    .HasColumnType("character varying(3)")
                    .HasColumnName("TipoCliente");
            
                // TipoVeicolo is also nullable, like Targa in this view.
                b.Property<string>("TipoVeicolo")
                    .HasColumnType("text");
            
                b.HasKey("Id");
            
                b.ToView("ViewSchedeDiLavoro");
            });
            
            // VeicoloView reads from ViewVeicoli and exposes client, driver and manager names as
            // text next to the vehicle's plate, type and ids.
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
            
            // Relationship section. Each block below reopens an entity declared above and adds
            // only its link to a parent. The first argument is the parent type, and the null
            // second argument means the child has no navigation back to its parent, so a child
            // finds its parent only by the foreign key value.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
            {
                // This link is required: MasterCheckId is a non-nullable Guid and IsRequired is
                // set, so each ControlloMasterCheck must point to an existing MasterCheck.
                // Deleting a MasterCheck deletes its checks through ON DELETE CASCADE.
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                    .WithMany("Controlli")
                    .HasForeignKey("MasterCheckId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });
            
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
            {
                // This link is optional, because SchedaDiLavoroId is Guid?, so a Lavoro may have
                // no parent. When it has one, deleting that SchedaDiLavoro also deletes the
                // Lavoro, both in the database and for tracked entities in the context.
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                    .WithMany("Lavori")
                    .HasForeignKey("SchedaDiLavoroId")
                    .OnDelete(DeleteBehavior.Cascade);
            });
            
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAddizionale", b =>
            {
                // LavoroAddizionale follows the same optional-with-cascade pattern as Lavoro,
                // under the collection LavoriAddizionali.
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                    .WithMany("LavoriAddizionali")
                    .HasForeignKey("SchedaDiLavoroId")
                    .OnDelete(DeleteBehavior.Cascade);
            });
            
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInDeposito", b =>
            {
                // All four tyre tables repeat this link: an optional SchedaDiLavoroId, a
                // collection on SchedaDiLavoro and cascade delete. Deleting one card removes its
                // tyres of every kind.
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
                // PneumaticoVenduto also cascades from SchedaDiLavoro, but its required IdLavoro
                // has no foreign key, so no cascade comes from Lavori.
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                    .WithMany("PneumaticiVenduti")
                    .HasForeignKey("SchedaDiLavoroId")
                    .OnDelete(DeleteBehavior.Cascade);
            });
            
            // Navigation blocks come after the relationships, because they name collections those
            // relationships defined. MasterCheck.Controlli is the collection side of the
            // ControlloMasterCheck link.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
            {
                b.Navigation("Controlli");
            });
            
            // SchedaDiLavoro exposes six collections, one for each child table. Each name matches
            // the WithMany argument used above, for example Lavori for the Lavoro link.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
            {
                b.Navigation("Lavori");
            
                b.Navigation("LavoriAddizionali");
            
                b.Navigation("PneumaticiInDeposito");
            
                b.Navigation("PneumaticiInUso");
            
                b.Navigation("PneumaticiSmontati");
            
                b.Navigation("PneumaticiVenduti");
            });
#pragma warning restore 612, 618
        }
    }
}
