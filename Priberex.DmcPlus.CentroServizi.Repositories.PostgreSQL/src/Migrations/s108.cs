/*
 * Alters the PostgreSQL schema through Entity Framework Core so that the CodiceControllo column of
 * ProblemiRilevati accepts NULL, and puts the NOT NULL constraint back when the step is rolled
 * back. The migrations runner calls Up to apply the step and Down to revert it, so the two must
 * mirror each other for a round trip to leave the schema as it was. BuildTargetModel describes
 * every table, view, column type, key, index and relationship as the model stands once Up has run.
 * EF Core diffs that description against the current model when the next migration is added, so it
 * sends nothing to the database itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using LocalDate = NodaTime.LocalDate;
using LocalDateTime = NodaTime.LocalDateTime;
using LocalTime = NodaTime.LocalTime;
using Past = NodaTime.ZonedDateTime;
using YearMonth = NodaTime.YearMonth;

// ReSharper disable once CheckNamespace

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to CentroServiziDbContext, so only that
    /// context's migrator picks it up. The Migration attribute supplies the identifier that orders
    /// it among the others, since the runner sorts by that string. Once the step is applied, the
    /// same identifier is written to the migrations history table, and that row is how EF Core
    /// knows not to apply the step a second time.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20210215172541_s108")]
    public class s108 : Migration
    {
        /// <summary>
        /// Applies the step by relaxing one constraint; no data is read, copied or rewritten, so
        /// rows already in ProblemiRilevati keep their current values.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column keeps the type text, and oldClrType and oldType describe it exactly as
            // before, so the only difference the provider sees is nullable going to true. The
            // resulting ALTER COLUMN therefore drops the NOT NULL constraint and leaves the type
            // alone. After this runs, inserts may omit CodiceControllo or pass null for it.
            migrationBuilder.AlterColumn<string>(
                name: "CodiceControllo",
                table: "ProblemiRilevati",
                type: "text",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "text");
        }

        /// <summary>
        /// Reverses Up by making CodiceControllo mandatory again. Running it after rows with a NULL
        /// CodiceControllo have been written depends on how the provider treats those rows when NOT
        /// NULL is restored.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // oldNullable: true tells the provider the column is currently nullable, which is the
            // state Up leaves, so it emits a SET NOT NULL. The defaultValue argument also gives
            // the column a database default that inserts omitting the column will receive.
            // oldClrType and oldType still match type, so the column type itself is not rewritten
            // on the way back either.
            migrationBuilder.AlterColumn<string>(
                name: "CodiceControllo",
                table: "ProblemiRilevati",
                type: "text",
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "text",
                oldNullable: true);
        }

        /// <summary>
        /// Records the complete target model after Up, entity by entity. The property blocks come
        /// first and the relationship blocks that follow refer back to those properties by name.
        /// Each entity type is named by a string rather than by a CLR type, and EF merges two calls
        /// for the same name into one entity, so the later relationship blocks add to the
        /// definitions given earlier.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // UseIdentityByDefaultColumns would map integer keys to GENERATED BY DEFAULT AS
            // IDENTITY, but every key in this model is a Guid Id of type uuid, so no column here
            // becomes an identity column. MaxIdentifierLength 63 matches PostgreSQL's identifier
            // limit, and EF Core shortens any constraint or index name it builds that would run
            // past 63 characters.
            modelBuilder
                .UseIdentityByDefaultColumns()
                .HasAnnotation("Relational:MaxIdentifierLength", 63)
                .HasAnnotation("ProductVersion", "5.0.0");

            // Maps Addetto to the Addetti table. Like every aggregate below, it carries an audit
            // group: CreatedBy, CreationDate, LastModifiedBy, LastModifiedDate, a Deleted flag
            // with DeletedBy and DeletedDate, and a Version column used for optimistic
            // concurrency.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
            {
                // The Guid Id is the primary key and is stored as uuid. The explicit column name
                // equals the property name, so renaming the property changes nothing in the schema
                // unless this name is changed as well.
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // IsRequired makes the column NOT NULL. HasMaxLength(50) and the column type
                // character varying(50) agree on the limit, and PostgreSQL rejects an insert or
                // update whose value is longer. For example, a 51-character surname fails with a
                // value-too-long error instead of being cut to 50.
                b.Property<string>("Cognome")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");

                // UserInfo is a value object held whole in one jsonb column, and IsRequired makes
                // that column NOT NULL. Its inner fields are therefore not separate columns and
                // can be reached in SQL only through PostgreSQL's jsonb operators.
                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Past is the alias bound to NodaTime.ZonedDateTime at the top of the file, and it
                // maps to timestamp with time zone. No IsRequired call is needed because the
                // property type is a non-nullable struct, which already yields a NOT NULL column.
                b.Property<Past>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                // Maybe<UserInfo> goes to jsonb and is still marked required. The column is NOT
                // NULL, so a Maybe with no value must be written as a non-null JSON document
                // rather than as SQL NULL. A query looking for rows that were never deleted cannot
                // rely on DeletedBy IS NULL.
                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Unlike CreationDate, which is a native timestamp with time zone, DeletedDate
                // sits inside jsonb because it is wrapped in Maybe. Range comparisons or ordering
                // on it in SQL therefore go through jsonb, not through timestamp operators or a
                // timestamp index.
                b.Property<Maybe<Past>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // IdCentro is a plain uuid. No relationship or index is declared for it on
                // Addetti, so the database does not check that it names a row in Centri, and
                // lookups by centre on this table scan it.
                b.Property<Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<string>("Nome")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");

                // A single-character code. character varying(1) accepts at most one character, so
                // a two-character value such as AB is rejected by PostgreSQL. The same pattern
                // applies to Stato below.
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

                // Version is the concurrency token. EF Core adds its original value to the WHERE
                // clause of every UPDATE and DELETE on this row, and when no row matches because
                // another writer changed Version, SaveChanges throws DbUpdateConcurrencyException.
                // numeric(20,0) holds integers of up to 20 digits with no fraction;
                // 18446744073709551615, which is 2^64 minus 1, has exactly 20 digits and fits.
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                // Declares Id as the primary key. PostgreSQL backs the key with a unique index, so
                // looking up an Addetto by Id needs no index of its own.
                b.HasKey("Id");

                b.ToTable("Addetti");
            });

            // Maps Centro to the Centri table. Besides the audit group, it holds its own code, a
            // link to a Proprieta and contact data. Most optional fields are jsonb-wrapped Maybe
            // values.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // CodiceCentro is unbounded text, so no length limit applies at the database
                // level. The index declared below is not unique, so two centres may share a code
                // as far as PostgreSQL is concerned.
                b.Property<string>("CodiceCentro")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("CodiceCentro");

                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Past>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Email is a Maybe of a value object and is stored as NOT NULL jsonb, like every
                // other Maybe property in this model. A centre without an email still holds a JSON
                // value in this column.
                b.Property<Maybe<Email>>("Email")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Guid>("IdProprieta")
                    .HasColumnType("uuid")
                    .HasColumnName("IdProprieta");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // A plain string wrapped in Maybe still goes to jsonb, not to text. Equality
                // filters on NomeErp or Telefono in raw SQL must therefore compare JSON values,
                // not plain strings.
                b.Property<Maybe<string>>("NomeErp")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Recapito is a required value object without a Maybe wrapper, so every Centri row
                // must carry a full contact document.
                b.Property<Recapito>("Recapito")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<string>>("Telefono")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                // Both indexes are ordinary non-unique B-tree indexes. They speed up equality and
                // range lookups on CodiceCentro and IdProprieta, and they let duplicate values
                // through.
                b.HasIndex("CodiceCentro");

                b.HasIndex("IdProprieta");

                b.ToTable("Centri");
            });

            // Maps Cliente to the Clienti table. It holds the two kinds of registry data, external
            // CRM and ERP codes with their versions, privacy data and a three-character type, and
            // it is linked to a centre and a Proprieta by plain uuid columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // AnagraficaB2B and AnagraficaB2C are separate NOT NULL jsonb columns. The schema
                // does not tie either of them to Tipo, so any rule about which one is filled lives
                // in code, not in the database.
                b.Property<Maybe<AnagraficaClienteB2B>>("AnagraficaB2B")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<AnagraficaClienteB2C>>("AnagraficaB2C")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // CodiceCrm and CodiceErp are Maybe<CodiceEsterno> values stored as jsonb. Further
                // down they are indexed with GIN, which is what makes lookups by external code
                // usable on this table.
                b.Property<Maybe<CodiceEsterno>>("CodiceCrm")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<CodiceEsterno>>("CodiceErp")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                // CrmVersion and ErpVersion are optional strings kept as jsonb next to the codes
                // they go with. Nothing in the schema links a version to its code, so each pair is
                // kept consistent only by the code that writes it.
                b.Property<Maybe<string>>("CrmVersion")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Past>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<string>>("ErpVersion")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");

                b.Property<Guid>("IdProprieta")
                    .HasColumnType("uuid")
                    .HasColumnName("IdProprieta");

                b.Property<InformativaPrivacy>("InformativaPrivacy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // Tipo is capped at three characters by both HasMaxLength(3) and character
                // varying(3). A value of four characters or more is rejected on write.
                b.Property<string>("Tipo")
                    .IsRequired()
                    .HasMaxLength(3)
                    .HasColumnType("character varying(3)")
                    .HasColumnName("Tipo");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                // HasMethod("gin") builds a GIN index over the whole jsonb value. GIN indexes
                // serve the jsonb containment and key-existence operators such as @> and ?, which
                // a B-tree index on a jsonb column cannot. Queries have to use those operators for
                // the planner to pick this index.
                b.HasIndex("CodiceCrm")
                    .HasMethod("gin");

                b.HasIndex("CodiceErp")
                    .HasMethod("gin");

                // A plain B-tree index for filtering clients by Proprieta. No index is declared on
                // IdCentro for this table.
                b.HasIndex("IdProprieta");

                b.ToTable("Clienti");
            });

            // Maps ConfigurazioneCentro to the ConfigurazioniCentro table. It holds the audit
            // group, the owning centre's id and two day counts.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneCentro", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Past>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // NumeroGiorniFuturi and NumeroGiorniPassati are 32-bit integer columns. The
                // schema has no check constraint, so negative values or zero are accepted here and
                // any range rule has to be enforced before saving.
                b.Property<int>("NumeroGiorniFuturi")
                    .HasColumnType("integer");

                b.Property<int>("NumeroGiorniPassati")
                    .HasColumnType("integer");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                // No index or uniqueness is declared on IdCentro, so the database allows several
                // configuration rows for one centre.
                b.ToTable("ConfigurazioniCentro");
            });

            // Maps ConfigurazioneSistema to the ConfigurazioniSistema table. It holds the audit
            // group, a required reference to a default TemplateMasterCheck and a language value.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneSistema", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Past>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // A required uuid with no relationship declared. The database neither checks that
                // it names an existing TemplateMasterCheck row nor blocks deleting that row while
                // it is still referenced here.
                b.Property<Guid>("IdTemplateMasterCheckPredefinito")
                    .HasColumnType("uuid")
                    .HasColumnName("IdTemplateMasterCheckPredefinito");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // Lingua is unbounded, non-null text. What values are allowed is not constrained
                // in the schema.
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

            // Maps MarcaPneumatico to MarchePneumatici. It holds the audit group, a name of up to
            // 50 characters and an integer Ordine.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MarcaPneumatico", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Past>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<string>("Nome")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");

                // Ordine has no unique constraint, so two brands can share a position. Any query
                // that sorts by it alone gets no fixed order among ties.
                b.Property<int>("Ordine")
                    .HasColumnType("integer");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("MarchePneumatici");
            });

            // Maps MasterCheck to the MasterCheck table. Its three structured checks (brakes,
            // lamps, tyres) are kept as jsonb documents, while the individual Controlli rows live
            // in ControlliMasterCheck and hang off this entity through the relationship declared
            // near the end.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<bool>("ChilometriValidati")
                    .HasColumnType("boolean");

                // ControlloFreni, ControlloLampade and ControlloPneumatici are required value
                // objects. Each is serialized into its own NOT NULL jsonb column, and there is no
                // Maybe wrapper, so each row must carry all three.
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

                b.Property<Past>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Past>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // The link back to the work sheet is a bare uuid with neither an index nor a
                // relationship. Finding the MasterCheck for a given SchedaDiLavoro therefore scans
                // this table, and deleting the sheet leaves the row in place.
                b.Property<Guid>("IdSchedaDiLavoro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdSchedaDiLavoro");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // Validato and ValidatoConErrori are independent booleans. The schema allows all
                // four combinations, including both true, so any rule between them is kept outside
                // the database.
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

            // Maps ModelloControlloMasterCheck to ModelliControlloMasterCheck. Its categories,
            // code, state and type are unbounded text, the display name and text have limits of 50
            // and 250 characters, and the optional negative outcome and value models are jsonb
            // documents.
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

                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Past>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // EsitoNegativo and Valore (further down) are Maybe value objects in jsonb.
                // ControlliMasterCheck carries the same two types under the names
                // ModelloEsitoNegativo and ModelloValore, so each control row keeps its own copy
                // of these documents.
                b.Property<Maybe<EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Here IdCentro is a Maybe<Identity> held as jsonb, not the plain uuid that
                // Addetti, Ponti and others use. Filtering these models by centre means comparing
                // JSON values, and a model without a centre is stored as a non-null JSON value,
                // not as NULL.
                b.Property<Maybe<Identity>>("IdCentro")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // MostraNonVerificabile, MostraPulsantiSiNo and NonModificabile are plain NOT NULL
                // booleans. Because the CLR type is bool, a row can never lack a value for them.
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

                // Stato is unbounded text on this table, unlike the one-character Stato of Addetti
                // and Ponti, so longer state codes are accepted here.
                b.Property<string>("Stato")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Stato");

                // Testo is limited to 250 characters by both the max length and the varchar type.
                // A longer text is rejected on write.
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

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("ModelliControlloMasterCheck");
            });

            // Maps ModelloServizio to ModelliServizio. Its price is optional and kept as a jsonb
            // Importo, and its centre link is an optional jsonb Identity rather than a uuid.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloServizio", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // CambioStagionale is a NOT NULL boolean. Lavori and ViewModelliServizi carry a
                // boolean with the same name.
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

                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Past>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Descrizione is capped at 250 characters and Nome at 50. Both are NOT NULL, so an
                // empty description is the only way to leave one blank.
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

                b.Property<Past>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<string>("Nome")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");

                // Maybe<Importo> keeps the unit price as a JSON document. Arithmetic or sums in
                // SQL must extract the amount from the jsonb before it can be treated as a number.
                b.Property<Maybe<Importo>>("PrezzoUnitario")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("ModelliServizio");
            });

            // Maps PacchettoServizi to PacchettiServizi. Its member services are held as a list of
            // identities inside a single jsonb column, not as rows of a join table.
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

                b.Property<Past>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Past>>("DeletedDate")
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

                b.Property<Past>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<string>("Nome")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");

                // ImmutableList<Identity> is stored whole in one NOT NULL jsonb column. Adding or
                // removing one service rewrites the entire list, and the database does not check
                // that each id names an existing ModelloServizio.
                b.Property<ImmutableList<Identity>>("Servizi")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("PacchettiServizi");
            });

            // Maps Ponte to Ponti. It holds the audit group, a centre id as uuid, a name of up to
            // 50 characters and a one-character Stato.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Ponte", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Past>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // IdCentro is NOT NULL uuid but has neither an index nor a relationship on Ponti.
                b.Property<Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("LastModifiedDate")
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

            // Maps Proprieta to the table of the same name. It holds the audit group, a code, a
            // tax number and a company name, all as unbounded NOT NULL text.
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

                b.Property<Past>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Past>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // PartitaIva has neither an index nor a unique constraint, so the schema lets two
                // Proprieta rows share the same value.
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

            // Maps SchedaDiLavoro to SchedeDiLavoro, the root that owns eight child collections
            // (works, additional works, technician-added works, tyres in four states, and detected
            // problems) through the relationships declared at the end. Optional scalar data such
            // as appointment, dates, mileage and notes is kept as Maybe jsonb, while the centre,
            // client and template links are plain uuid columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // Appuntamento is a Maybe<Appuntamento> document. ViewSchedeDiLavoro exposes
                // DataAppuntamento and OraAppuntamento as separate nullable date and time columns.
                b.Property<Maybe<Appuntamento>>("Appuntamento")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // CambioStagionale and CambioStagionaleGestito, like Vendita and VenditaGestita
                // further down, are two independent NOT NULL booleans. The schema does not stop a
                // sheet from being marked handled without being marked as needing it.
                b.Property<bool>("CambioStagionale")
                    .HasColumnType("boolean");

                b.Property<bool>("CambioStagionaleGestito")
                    .HasColumnType("boolean");

                b.Property<Maybe<CodiceEsterno>>("CodiceCrm")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<CodiceEsterno>>("CodiceErp")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<Maybe<string>>("CrmVersion")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // NodaTime's YearMonth and LocalDateTime values are wrapped in Maybe and stored as
                // jsonb, so they cannot be compared as SQL dates here. ViewSchedeDiLavoro exposes
                // DataTermine as a nullable timestamp without time zone.
                b.Property<Maybe<YearMonth>>("DataProssimaRevisione")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<LocalDateTime>>("DataTermine")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Past>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<string>>("ErpVersion")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // IdCentro and IdCliente are NOT NULL uuid columns that get B-tree indexes further
                // down, though no relationship is declared for either. IdTemplateMasterCheck is
                // also a required uuid, but it has no index.
                b.Property<Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");

                b.Property<Guid>("IdCliente")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCliente");

                b.Property<Guid>("IdTemplateMasterCheck")
                    .HasColumnType("uuid")
                    .HasColumnName("IdTemplateMasterCheck");

                // IdVeicolo is optional and kept as jsonb. A work sheet can exist without a
                // vehicle, and lookups by vehicle cannot use the uuid indexes on this table.
                b.Property<Maybe<Identity>>("IdVeicolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<bool>("InformativaPrivacyComunicata")
                    .HasColumnType("boolean");

                b.Property<Maybe<IspezioneVeicolo>>("IspezioneVeicolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Kilometri>>("KilometriAttuali")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // LavoriEPneumaticiInSolaLettura is a NOT NULL boolean. Nothing in the schema
                // keeps the child rows from being written when it is true.
                b.Property<bool>("LavoriEPneumaticiInSolaLettura")
                    .HasColumnType("boolean");

                b.Property<Maybe<Note>>("NoteCliente")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Note>>("NoteInterne")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<bool>("OrigineErp")
                    .HasColumnType("boolean");

                // Stato is unbounded NOT NULL text here, while TipoCliente below is limited to
                // three characters, the same limit as Tipo on Clienti.
                b.Property<string>("Stato")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Stato");

                b.Property<string>("TipoCliente")
                    .IsRequired()
                    .HasMaxLength(3)
                    .HasColumnType("character varying(3)")
                    .HasColumnName("TipoCliente");

                b.Property<Maybe<TipoVeicolo>>("TipoVeicolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<bool>("Vendita")
                    .HasColumnType("boolean");

                b.Property<bool>("VenditaGestita")
                    .HasColumnType("boolean");

                // Version is the concurrency token for the whole sheet. A conflicting save fails
                // with DbUpdateConcurrencyException instead of silently overwriting the other
                // writer's change.
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                // GIN indexes on the external-code jsonb columns serve containment queries for
                // CodiceCrm and CodiceErp, mirroring the ones on Clienti and Veicoli.
                b.HasIndex("CodiceCrm")
                    .HasMethod("gin");

                b.HasIndex("CodiceErp")
                    .HasMethod("gin");

                // B-tree indexes for listing sheets by centre or by client. Neither index is
                // unique.
                b.HasIndex("IdCentro");

                b.HasIndex("IdCliente");

                b.ToTable("SchedeDiLavoro");
            });

            // Maps TemplateMasterCheck to the TemplateMasterCheck table. Its control models are
            // embedded as a jsonb list, unlike MasterCheck, whose Controlli are rows in their own
            // table.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<string>("Codice")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Codice");

                // The whole ordered list of ModelloControlloTemplateMasterCheck values is stored
                // in one NOT NULL jsonb column. An empty template must still be written as an
                // empty JSON list, and changing one entry rewrites the full list.
                b.Property<ImmutableList<ModelloControlloTemplateMasterCheck>>("Controlli")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Past>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // IdCentro is optional jsonb. A template may carry no centre, and that absence is
                // encoded inside the JSON value, not as SQL NULL.
                b.Property<Maybe<Identity>>("IdCentro")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("LastModifiedDate")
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

            // Maps TemplateModelliServizi to the table of the same name. It holds the audit group,
            // a required centre uuid and the list of service models as one jsonb column.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateModelliServizi", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Past>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // Modelli holds an ImmutableList<ModelloServizioTemplateModelliServizi> in NOT
                // NULL jsonb. As with the other embedded lists, the database does not check the
                // ids inside it against ModelliServizio.
                b.Property<ImmutableList<ModelloServizioTemplateModelliServizi>>("Modelli")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("TemplateModelliServizi");
            });

            // Maps UtenteApi to UtentiApi. It holds the account fields (enabled flag, culture,
            // display name, email, username, password), optional centre and Proprieta links as
            // jsonb, an optional reset token and the last access time.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.UtenteApi", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // Abilitato is a NOT NULL boolean, so every account row states whether it is
                // enabled.
                b.Property<bool>("Abilitato")
                    .HasColumnType("boolean");

                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<string>("Culture")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Culture");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Past>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Denominazione is capped at 128 characters by both HasMaxLength and the varchar
                // type, while Email, Username and Culture are unbounded text.
                b.Property<string>("Denominazione")
                    .IsRequired()
                    .HasMaxLength(128)
                    .HasColumnType("character varying(128)");

                b.Property<string>("Email")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Email");

                // IdCentro and IdProprieta are both optional jsonb identities. The schema does not
                // require exactly one of them, so an account with both or with neither is
                // accepted.
                b.Property<Maybe<Identity>>("IdCentro")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Identity>>("IdProprieta")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Past>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<string>("Password")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Password");

                // ResetPasswordToken and UltimoAccesso are Maybe values in NOT NULL jsonb columns.
                // A user who never logged in or never asked for a reset still carries a JSON value
                // in each.
                b.Property<Maybe<ResetPasswordToken>>("ResetPasswordToken")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<LocalDateTime>>("UltimoAccesso")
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

                // A unique B-tree index on Username. Inserting or renaming to a name that already
                // exists fails in PostgreSQL with a unique violation, which EF Core raises as
                // DbUpdateException. With a deterministic collation, names differing only in
                // letter case count as different and are both accepted.
                b.HasIndex("Username")
                    .IsUnique();

                b.ToTable("UtentiApi");
            });

            // Maps Veicolo to Veicoli. It holds external codes and versions, optional driver,
            // manager and vehicle-information documents, and required client, centre and Proprieta
            // uuids.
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

                b.Property<Past>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<Maybe<string>>("CrmVersion")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Past>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Driver and Gestore are Maybe documents of different registry types,
                // AnagraficaPersona and AnagraficaGestore. ViewVeicoli flattens them into required
                // DenominazioneDriver and DenominazioneGestore text columns.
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

                b.Property<Past>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // Targa is unbounded NOT NULL text. Its index further down is not unique, so the
                // database accepts two vehicles with the same plate.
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

                // Besides the two GIN indexes on external codes, B-tree indexes cover IdCliente,
                // IdProprieta and Targa. IdCentro has no index on this table.
                b.HasIndex("IdCliente");

                b.HasIndex("IdProprieta");

                b.HasIndex("Targa");

                b.ToTable("Veicoli");
            });

            // Maps ControlloMasterCheck, a child entity of MasterCheck, to ControlliMasterCheck.
            // Each row copies a control's category, text, type, display flags and value or
            // negative-outcome models, adds an optional outcome and an order, and points to its
            // MasterCheck through the required MasterCheckId.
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

                // Esito is an optional outcome document. A control not yet answered is still
                // stored as a non-null JSON value.
                b.Property<Maybe<EsitoControlloMasterCheck>>("Esito")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // MasterCheckId has no explicit column name and is a non-nullable Guid. Together
                // with the relationship marked IsRequired at the end, this makes the foreign key
                // column NOT NULL, so a control cannot exist without its MasterCheck.
                b.Property<Guid>("MasterCheckId")
                    .HasColumnType("uuid");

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

                // Ordine is a plain integer with no uniqueness per MasterCheck, so two controls of
                // one check can share a position.
                b.Property<int>("Ordine")
                    .HasColumnType("integer");

                b.Property<string>("Testo")
                    .IsRequired()
                    .HasMaxLength(250)
                    .HasColumnType("character varying(250)");

                // Tipo on this table is limited to two characters, while
                // ModelliControlloMasterCheck keeps its Tipo as unbounded text. A longer type
                // copied from a model would be rejected when a control row is written.
                b.Property<string>("Tipo")
                    .IsRequired()
                    .HasMaxLength(2)
                    .HasColumnType("character varying(2)")
                    .HasColumnName("Tipo");

                b.HasKey("Id");

                // A B-tree index on the foreign key, used when loading all controls of one
                // MasterCheck and by the cascade delete.
                b.HasIndex("MasterCheckId");

                b.ToTable("ControlliMasterCheck");

                // Sets the text AutomaticEagerLoading as the comment on this table. The same
                // comment is set on every entity under the Entities namespace here and on no
                // aggregate or view.
                b.HasComment("AutomaticEagerLoading");
            });

            // Maps Lavoro to Lavori, the main work lines of a SchedaDiLavoro. Compared with the
            // two other work tables, it adds an ERP category, an article code, an ERP row number
            // and the seasonal-change flag.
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

                b.Property<Maybe<string>>("CategoriaErp")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<CodiceEsterno>>("CodiceArticolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Note>>("Commento")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Descrizione is limited to 100 characters here, while ViewLavori declares its
                // Descrizione as varchar(50).
                b.Property<string>("Descrizione")
                    .IsRequired()
                    .HasMaxLength(100)
                    .HasColumnType("character varying(100)");

                b.Property<bool>("Eseguito")
                    .HasColumnType("boolean");

                // FirmaEsecuzione and the assigned worker, bridge and work-model ids are optional
                // jsonb documents. A work line can be unassigned and unsigned, with the absence
                // encoded inside the JSON.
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

                // Even an optional integer is wrapped in Maybe and stored as jsonb. Numeric
                // comparisons on NumeroRigaErp in SQL require casting out of the JSON value.
                b.Property<Maybe<int>>("NumeroRigaErp")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Importo>>("PrezzoUnitario")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Quantita>>("Quantita")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // SchedaDiLavoroId is a nullable Guid with no explicit column name. Because the
                // relationship at the end is not marked required, the column accepts NULL, and a
                // work row may exist with no parent sheet.
                b.Property<Guid?>("SchedaDiLavoroId")
                    .HasColumnType("uuid");

                b.HasKey("Id");

                // A GIN index on the jsonb article code, for containment lookups by
                // CodiceArticolo. It sits next to the plain B-tree index on the parent key.
                b.HasIndex("CodiceArticolo")
                    .HasMethod("gin");

                b.HasIndex("SchedaDiLavoroId");

                b.ToTable("Lavori");

                b.HasComment("AutomaticEagerLoading");
            });

            // Maps LavoroAddizionale to LavoriAddizionali. Its columns match
            // LavoriAggiuntiDalTecnico apart from the required IdProblemaRilevato that ties each
            // additional work to a detected problem.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAddizionale", b =>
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

                // IdProblemaRilevato is a NOT NULL uuid with no relationship to ProblemiRilevati.
                // Deleting a problem does not cascade to these rows, and the database does not
                // check that the id exists.
                b.Property<Guid>("IdProblemaRilevato")
                    .HasColumnType("uuid")
                    .HasColumnName("IdProblemaRilevato");

                b.Property<Maybe<Importo>>("PrezzoUnitario")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Quantita>>("Quantita")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Nullable parent key like Lavori. The optional cascading relationship to
                // SchedaDiLavoro is declared further down.
                b.Property<Guid?>("SchedaDiLavoroId")
                    .HasColumnType("uuid");

                b.HasKey("Id");

                b.HasIndex("SchedaDiLavoroId");

                b.ToTable("LavoriAddizionali");

                b.HasComment("AutomaticEagerLoading");
            });

            // Maps LavoroAggiuntoDalTecnico to LavoriAggiuntiDalTecnico. It has the same work
            // columns as LavoriAddizionali but no link to a detected problem.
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

                b.Property<Guid?>("SchedaDiLavoroId")
                    .HasColumnType("uuid");

                b.HasKey("Id");

                b.HasIndex("SchedaDiLavoroId");

                b.ToTable("LavoriAggiuntiDalTecnico");

                b.HasComment("AutomaticEagerLoading");
            });

            // Maps PneumaticoInDeposito to PneumaticiInDeposito. It holds the tyre's brand id and
            // copied brand name, size, optional model, DOT and CAI values, optional position, rim
            // type, location, wear and destination, and a Utilizzato flag.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInDeposito", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // Cai, Dot and Modello are optional strings kept as jsonb in all four tyre tables.
                // A search for a given DOT value in SQL has to compare JSON values.
                b.Property<Maybe<string>>("Cai")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<string>("Categoria")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Categoria");

                // Destinazione is an optional jsonb document here, while PneumaticiSmontati keeps
                // its Destinazione as required text. Code moving tyres between the two tables must
                // convert between those forms.
                b.Property<Maybe<DestinazionePneumaticoSmontato>>("Destinazione")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<string>>("Dot")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // IdMarca is a required uuid stored next to NomeMarca, which is capped at 50
                // characters like Nome on MarchePneumatici. No relationship to MarchePneumatici is
                // declared, so the copied name stays as written even if the brand is renamed or
                // deleted.
                b.Property<Guid>("IdMarca")
                    .HasColumnType("uuid")
                    .HasColumnName("IdMarca");

                // Misura is a required value object with no Maybe wrapper, so every tyre row in
                // all four tables must carry a size document.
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

                // Posizione is an optional jsonb PosizionePneumatico here, whereas PneumaticiInUso
                // and PneumaticiSmontati store Posizione as required text.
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

                b.Property<bool>("Utilizzato")
                    .HasColumnType("boolean");

                b.HasKey("Id");

                b.HasIndex("SchedaDiLavoroId");

                b.ToTable("PneumaticiInDeposito");

                b.HasComment("AutomaticEagerLoading");
            });

            // Maps PneumaticoInUso to PneumaticiInUso. It holds a required text position, a Nuovo
            // flag and an optional link to the work line as a jsonb identity.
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

                b.Property<Maybe<string>>("Dot")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // IdLavoro is an optional jsonb identity. A mounted tyre need not be tied to a
                // work line, and when it is, the database does not check the link against Lavori.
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

                b.Property<bool>("Nuovo")
                    .HasColumnType("boolean");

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

            // Maps PneumaticoSmontato to PneumaticiSmontati. It holds a required text destination
            // and position, an optional work-line link, and optional rim type, location and wear.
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

                b.Property<string>("Destinazione")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Destinazione");

                b.Property<Maybe<string>>("Dot")
                    .IsRequired()
                    .HasColumnType("jsonb");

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

                b.Property<Maybe<TipoCerchioPneumatico>>("TipoCerchio")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<string>>("Ubicazione")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<UsuraPneumatico>>("Usura")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.HasKey("Id");

                b.HasIndex("SchedaDiLavoroId");

                b.ToTable("PneumaticiSmontati");

                b.HasComment("AutomaticEagerLoading");
            });

            // Maps PneumaticoVenduto to PneumaticiVenduti. It has no wear, position or location
            // columns, but does have a Montato flag.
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

                b.Property<Maybe<string>>("Dot")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // IdLavoro is a required uuid here, unlike the optional jsonb IdLavoro in
                // PneumaticiInUso and PneumaticiSmontati. Every sold tyre must name a work line,
                // although no relationship to Lavori is declared.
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

            // Maps ProblemaRilevato to ProblemiRilevati, the table this migration alters. It holds
            // descriptions of the checked item, the answer given, optional links to the
            // master-check control and position, the list of problem descriptions, and an optional
            // tyre type.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ProblemaRilevato", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // No IsRequired call here, so CodiceControllo is a nullable text column. This is
                // the state Up produces, and keeping it matching the live model is what lets the
                // next diff find no change in this column.
                b.Property<string>("CodiceControllo")
                    .HasColumnType("text");

                b.Property<Maybe<string>>("DescrizionePosizioneControllo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // DescrizioneTipologiaControllo stays required while CodiceControllo above is
                // optional, so a problem row may lack a control code but must still have a type
                // description.
                b.Property<string>("DescrizioneTipologiaControllo")
                    .IsRequired()
                    .HasColumnType("text");

                // The descriptions are an ImmutableList kept whole in one NOT NULL jsonb column. A
                // problem with no descriptions is stored as an empty JSON list, not as NULL.
                b.Property<ImmutableList<DescrizioneProblemaRilevato>>("DescrizioniProblemiRilevati")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // IdControlloMasterCheck is an optional jsonb identity with no relationship to
                // ControlliMasterCheck. Deleting a control leaves the problem rows that point to
                // it.
                b.Property<Maybe<Identity>>("IdControlloMasterCheck")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<PosizioneProblema>>("Posizione")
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

                b.Property<Maybe<TipologiaPneumatico>>("TipoPneumatico")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.HasKey("Id");

                b.HasIndex("SchedaDiLavoroId");

                b.ToTable("ProblemiRilevati");

                b.HasComment("AutomaticEagerLoading");
            });

            // Maps ClienteView to the ViewClienti database view. For entities mapped with ToView,
            // EF Core migrations neither create nor alter the view, so the view's SQL must already
            // expose columns with these names and types. Id is declared as the key so EF Core can
            // identify and track rows, though the view itself enforces no uniqueness.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.ClienteView", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // Cellulare, Comune, Denominazione, Email and Provincia are flat text columns that
                // the view builds from the client data. IsRequired here only describes what the
                // model expects the view to return.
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

            // Maps LavoroAddizionaleView to ViewLavoriAddizionali. It adds the assigned worker's
            // and bridge's display names as text next to the jsonb ids they resolve.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.LavoroAddizionaleView", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<string>("AddettoAssegnato")
                    .IsRequired()
                    .HasColumnType("text");

                b.Property<string>("Categoria")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Categoria");

                b.Property<Maybe<Note>>("Commento")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Descrizione is declared as varchar(50) in this view, while the LavoriAddizionali
                // table allows 100 characters.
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

                b.ToView("ViewLavoriAddizionali");
            });

            // Maps LavoroAggiuntoDalTecnicoView to ViewLavoriAggiuntiDalTecnico, with the same
            // shape as the additional-work view above.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.LavoroAggiuntoDalTecnicoView", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<string>("AddettoAssegnato")
                    .IsRequired()
                    .HasColumnType("text");

                b.Property<string>("Categoria")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Categoria");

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

                b.ToView("ViewLavoriAggiuntiDalTecnico");
            });

            // Maps LavoroView to ViewLavori. It adds the ERP category, article code and ERP row
            // number from Lavori, along with the assigned worker's and bridge's display names.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.LavoroView", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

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

            // Maps ModelloControlloTemplateMasterCheckView to
            // ViewModelliControlloTemplateMasterCheck. Each row carries a control model's fields
            // plus TemplateId, the template it was listed under.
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

            // Maps ModelloServizioView to ViewModelliServizi. Each row pairs a service model's
            // fields with IdTemplateModelliServizi and IdCentroTemplateModelliServizi as plain
            // uuid columns.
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

            // Maps SchedaDiLavoroView to ViewSchedeDiLavoro, a flattened list row per work sheet.
            // Several optional values held as jsonb on the table appear here as nullable SQL
            // columns, and work and problem totals appear as integers.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.SchedaDiLavoroView", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // AnalisiVeicolo carries a Maybe<IspezioneVeicolo>, the same type the table stores
                // under the name IspezioneVeicolo. The name in this model must match the column
                // name the view's SQL returns.
                b.Property<Maybe<IspezioneVeicolo>>("AnalisiVeicolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Appuntamento>>("Appuntamento")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<bool>("CambioStagionale")
                    .HasColumnType("boolean");

                b.Property<bool>("CambioStagionaleGestito")
                    .HasColumnType("boolean");

                // CognomeAddettoAssegnato, NomeAddettoAssegnato, PonteAssegnato, Targa and
                // TipoVeicolo have no IsRequired call, so the model expects NULL from the view
                // when there is no assignment or no vehicle.
                b.Property<string>("CognomeAddettoAssegnato")
                    .HasColumnType("text");

                // Nullable NodaTime value types map to native SQL types: LocalDate to date,
                // LocalTime to time, and LocalDateTime to timestamp without time zone. A view row
                // without an appointment yields null for both DataAppuntamento and
                // OraAppuntamento.
                b.Property<LocalDate?>("DataAppuntamento")
                    .HasColumnType("date");

                b.Property<LocalDateTime?>("DataTermine")
                    .HasColumnType("timestamp");

                // Deleted is exposed by the view, so queries over the view can filter deleted
                // sheets themselves.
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

                // DescrizioniLavori is an IEnumerable<string> in jsonb next to the single text
                // DescrizioneLavori. The view's SQL must return a JSON array for the former.
                b.Property<IEnumerable<string>>("DescrizioniLavori")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // IdAddettoAssegnato and IdPonteAssegnato are nullable uuid here, unlike the jsonb
                // Maybe<Identity> columns of the work tables.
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

                b.Property<Maybe<Identity>>("IdVeicolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<InformazioniVeicolo>>("InformazioniVeicolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Kilometri>>("KilometriAttuali")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<bool>("LavoriEPneumaticiInSolaLettura")
                    .HasColumnType("boolean");

                b.Property<string>("NomeAddettoAssegnato")
                    .HasColumnType("text");

                b.Property<Maybe<Note>>("NoteCliente")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // The four counters are NOT NULL integers. The view must return 0, not NULL, for a
                // sheet with no works or problems.
                b.Property<int>("NumeroLavori")
                    .HasColumnType("integer");

                b.Property<int>("NumeroProblemiRilevati")
                    .HasColumnType("integer");

                b.Property<int>("NumeroProblemiRilevatiDaGestire")
                    .HasColumnType("integer");

                b.Property<int>("NumeroProblemiRilevatiGestiti")
                    .HasColumnType("integer");

                b.Property<LocalTime?>("OraAppuntamento")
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

            // Maps VeicoloView to ViewVeicoli. It exposes plate, type, client type, brand and
            // model, and the client, driver and manager names as required text, together with the
            // client and Proprieta ids.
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

            // This second block for ControlloMasterCheck only adds its relationship. EF Core
            // merges it with the property block above, which must already define MasterCheckId.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
            {
                // A required one-to-many from MasterCheck to its Controlli, with no navigation
                // back on the control. OnDelete Cascade becomes ON DELETE CASCADE on the foreign
                // key, so deleting a MasterCheck row deletes all its ControlliMasterCheck rows,
                // and IsRequired keeps MasterCheckId NOT NULL.
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                    .WithMany("Controlli")
                    .HasForeignKey("MasterCheckId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });

            // The Lavori relationship is optional because IsRequired is not called, which matches
            // the nullable SchedaDiLavoroId. Cascade still applies: deleting a SchedaDiLavoro
            // deletes its work rows, while rows whose parent key is NULL are unaffected.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
            {
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                    .WithMany("Lavori")
                    .HasForeignKey("SchedaDiLavoroId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // The same optional cascading link for LavoriAddizionali. Deleting the sheet removes
            // these rows even though the ProblemiRilevati rows they name by IdProblemaRilevato go
            // at the same time only through their own cascade.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAddizionale", b =>
            {
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                    .WithMany("LavoriAddizionali")
                    .HasForeignKey("SchedaDiLavoroId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // The same optional cascading link for LavoriAggiuntiDalTecnico, through the
            // LavoriAggiuntiDalTecnico collection on the sheet.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAggiuntoDalTecnico", b =>
            {
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                    .WithMany("LavoriAggiuntiDalTecnico")
                    .HasForeignKey("SchedaDiLavoroId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Tyres in storage are tied to the sheet through PneumaticiInDeposito. Deleting the
            // sheet deletes these rows too, since the rows have no other owner in this model.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInDeposito", b =>
            {
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                    .WithMany("PneumaticiInDeposito")
                    .HasForeignKey("SchedaDiLavoroId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // The same optional cascading link for PneumaticiInUso. The collection name passed to
            // WithMany must match a navigation on SchedaDiLavoro, which is registered again in the
            // last block.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInUso", b =>
            {
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                    .WithMany("PneumaticiInUso")
                    .HasForeignKey("SchedaDiLavoroId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // The same optional cascading link for PneumaticiSmontati.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoSmontato", b =>
            {
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                    .WithMany("PneumaticiSmontati")
                    .HasForeignKey("SchedaDiLavoroId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // The same optional cascading link for PneumaticiVenduti. Their required IdLavoro is
            // not a foreign key, so this cascade from the sheet is the only one that removes these
            // rows.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoVenduto", b =>
            {
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                    .WithMany("PneumaticiVenduti")
                    .HasForeignKey("SchedaDiLavoroId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // ProblemiRilevati rows, including the CodiceControllo column altered by Up, are
            // removed with their sheet through this cascade.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ProblemaRilevato", b =>
            {
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                    .WithMany("ProblemiRilevati")
                    .HasForeignKey("SchedaDiLavoroId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Registers Controlli as a navigation of MasterCheck, the collection named in WithMany
            // above. The two names must stay identical or the relationship no longer resolves.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
            {
                b.Navigation("Controlli");
            });

            // Registers all eight collection navigations of SchedaDiLavoro, one for each child
            // table linked above. Renaming any of these means changing the matching WithMany name
            // too.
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
