/*
 * Moves the PostgreSQL schema one step forward by giving LavoriAddizionali the Eseguito flag and
 * the FirmaEsecuzione jsonb column, and one step back by dropping them. EF Core runs Up when a
 * database is updated past this step and Down when it is taken back below it. BuildTargetModel
 * issues no SQL: it only describes the complete model once Up has run. In that model, aggregates
 * carry uuid keys, a shared audit and soft-delete column set and a Version concurrency token.
 * Child entities hang off SchedaDiLavoro or MasterCheck through cascading foreign keys, and view
 * types map the database views. Value objects and optional values sit in non-null jsonb columns,
 * where absence is carried inside the Maybe JSON.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using NodaTime;
using System.Collections.Generic;
using UserInfo = Priberex.DddInfrastructure.Core.UserInfo;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// The Migration id fixes where this step sits in the ordering, because migrations apply in
    /// ascending id order. DbContext ties it to CentroServiziDbContext. Renaming the id makes
    /// databases that already ran this step treat it as new.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20201222143122_y90")]
    public class y90 : Migration
    {
        /// <summary>
        /// This step adds the done flag and the signature to LavoriAddizionali. Lavori already has
        /// both columns in the target model, so the two tables end up with the same pair.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-null, so rows already in LavoriAddizionali need a value when it is
            // added. The default of false makes every existing extra-work row start as not done.
            migrationBuilder.AddColumn<bool>(
                name: "Eseguito",
                table: "LavoriAddizionali",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            // The optional signature is stored as jsonb in a non-null column. An absent signature
            // is carried inside the Maybe value rather than by SQL NULL, matching IsRequired on
            // the same property in the target model. Existing rows get the empty value as default.
            migrationBuilder.AddColumn<Maybe<FirmaAddetto>>(
                name: "FirmaEsecuzione",
                table: "LavoriAddizionali",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");
        }

        /// <summary>
        /// Down reverses Up by dropping both columns. Any flags and signatures recorded since Up
        /// ran are lost and cannot be recovered by running Up again.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // After Down followed by a second Up, each LavoriAddizionali row reads Eseguito =
            // false and the jsonb default for FirmaEsecuzione. These are the defaults Up supplies,
            // and they replace whatever the row held before the drop.
            migrationBuilder.DropColumn(
                name: "Eseguito",
                table: "LavoriAddizionali");

            // The two drops do not depend on each other, so their order carries no meaning.
            migrationBuilder.DropColumn(
                name: "FirmaEsecuzione",
                table: "LavoriAddizionali");
        }

        /// <summary>
        /// This is a snapshot of the whole model as it stands after this step. EF Core compares the
        /// next migration against it, so it has to describe every entity, not just
        /// LavoriAddizionali. An edit here that does not match the real model makes the next
        /// generated migration wrong.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Identifier names are capped at 63 characters, the PostgreSQL limit. Longer generated
            // names for indexes or keys get shortened to fit.
            modelBuilder
                .UseIdentityByDefaultColumns()
                .HasAnnotation("Relational:MaxIdentifierLength", 63)
                .HasAnnotation("ProductVersion", "5.0.0");

            // Addetti ties each person to a centre through IdCentro. That is a plain uuid with no
            // relationship and no index declared in this model, so queries that filter staff by
            // centre get no index help.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
            {
                // Every aggregate in this snapshot uses this key shape: a Guid property mapped to
                // a column named Id and made the primary key by HasKey further down. Because the
                // key is a uuid and not an integer, UseIdentityByDefaultColumns above creates no
                // identity column for it.
                b.Property<System.Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // A varchar(50) cap is enforced by PostgreSQL on write. A 51-character surname
                // makes the insert or update fail with a length error rather than being cut,
                // unless the extra characters are all spaces.
                b.Property<string>("Cognome")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");

                // CreatedBy stores a whole UserInfo object as jsonb. IsRequired makes the column
                // NOT NULL, so a row cannot be saved without a creator value.
                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // ZonedDateTime maps to timestamp with time zone, which keeps only the instant.
                // The zone the value was created in is not kept.
                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                // Deleted is a non-nullable bool, so EF Core makes the column NOT NULL even
                // without IsRequired. The same holds for the ZonedDateTime dates, which are value
                // types.
                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                // Soft delete: Deleted is the flag, and DeletedBy and DeletedDate stay empty Maybe
                // values until a row is marked deleted. Rows are not removed by this pattern.
                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // DeletedDate is a Maybe in jsonb, not a timestamp column. SQL date comparisons
                // and timestamp indexes do not apply to it directly.
                b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // IdCentro is a required uuid here. Nothing in the schema checks that a matching
                // row exists in Centri, so a stale id is stored without error.
                b.Property<System.Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");

                // LastModifiedBy and LastModifiedDate are plain non-optional values, unlike the
                // Deleted pair. Every row must therefore carry them from its first insert, not
                // only after an edit.
                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // Nome and Cognome are separate 50-character columns, and neither is indexed.
                // Search by name reads the table without index support.
                b.Property<string>("Nome")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");

                // Ruolo is capped at one character, so only single-character codes fit.
                b.Property<string>("Ruolo")
                    .IsRequired()
                    .HasMaxLength(1)
                    .HasColumnType("character varying(1)")
                    .HasColumnName("Ruolo");

                // Stato is also capped at one character here. The same name is unbounded text on
                // other tables, so values do not carry across tables as they are.
                b.Property<string>("Stato")
                    .IsRequired()
                    .HasMaxLength(1)
                    .HasColumnType("character varying(1)")
                    .HasColumnName("Stato");

                // Version is a concurrency token. Updates and deletes include its old value in the
                // WHERE clause, and a row changed in the meantime makes the save fail with a
                // concurrency error instead of overwriting. numeric(20,0) holds the full unsigned
                // 64-bit range, up to 18446744073709551615 (20 digits), which bigint cannot.
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                // HasKey creates the primary key constraint, which PostgreSQL backs with a unique
                // btree index. A second row with the same Id fails on insert instead of replacing
                // the first.
                b.HasKey("Id");

                // The table name is given explicitly, so renaming the CLR class does not by itself
                // rename the table.
                b.ToTable("Addetti");
            });

            // Centri rows belong to a Proprieta through IdProprieta. Like the other
            // cross-aggregate ids in this snapshot, it is indexed or not but never declared as a
            // foreign key, so deleting a Proprieta does not touch its centres.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
            {
                b.Property<System.Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // CodiceCentro is text with no length limit, unlike the varchar caps used for
                // names. Its non-unique index is declared further down.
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

                b.Property<System.Guid>("IdProprieta")
                    .HasColumnType("uuid")
                    .HasColumnName("IdProprieta");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // NomeErp is a Maybe in jsonb. An empty name is a JSON value, not SQL NULL, so
                // NULL checks in raw SQL do not find it.
                b.Property<Maybe<string>>("NomeErp")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Recapito is a required jsonb object, not a Maybe. Every centre row must hold a
                // contact value, and there is no empty-Maybe form to fall back on.
                b.Property<Recapito>("Recapito")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                // This is a plain, non-unique index. Duplicate CodiceCentro values are not
                // rejected by the database.
                b.HasIndex("CodiceCentro");

                // The btree index on IdProprieta serves lookups of all centres under one
                // Proprieta. It does not stop a centre from pointing at a Proprieta id that no
                // longer exists.
                b.HasIndex("IdProprieta");

                b.ToTable("Centri");
            });

            // Clienti keeps the B2B and B2C personal data in two separate optional jsonb columns.
            // No check constraint in this model requires exactly one of them to be filled, so a
            // row with both or neither is accepted by the database.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
            {
                b.Property<System.Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<Maybe<InformativaPrivacy>>("AccettazionePrivacy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<AnagraficaClienteB2B>>("AnagraficaB2B")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<AnagraficaClienteB2C>>("AnagraficaB2C")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // CodiceCrm and CodiceErp are optional external codes stored as jsonb, each with
                // its own GIN index further down. Matching a code means querying inside the JSON,
                // not comparing plain text.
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

                // CrmVersion and ErpVersion are optional strings kept beside the external codes.
                // They are separate from the numeric Version column that acts as the concurrency
                // token, and changing them plays no part in optimistic locking.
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

                // Clienti carries IdCentro as a required uuid, but only IdProprieta gets an index
                // below. Filtering customers by centre has no index to use.
                b.Property<System.Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");

                b.Property<System.Guid>("IdProprieta")
                    .HasColumnType("uuid")
                    .HasColumnName("IdProprieta");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // Tipo is capped at three characters. The same three-character cap appears on
                // TipoCliente in SchedeDiLavoro, Veicoli and the views.
                b.Property<string>("Tipo")
                    .IsRequired()
                    .HasMaxLength(3)
                    .HasColumnType("character varying(3)")
                    .HasColumnName("Tipo");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                // GIN indexes on the jsonb code columns serve containment and key lookups inside
                // the JSON. They do not serve plain equality on the whole column the way a btree
                // does.
                b.HasIndex("CodiceCrm")
                    .HasMethod("gin");

                b.HasIndex("CodiceErp")
                    .HasMethod("gin");

                // This btree index serves the per-property customer lists. Together with the two
                // GIN indexes, it brings Clienti to three secondary indexes.
                b.HasIndex("IdProprieta");

                b.ToTable("Clienti");
            });

            // ConfigurazioniCentro links settings to a centre through IdCentro without a unique
            // index. The schema therefore allows two or more configuration rows for the same
            // centre, and any one-per-centre rule has to be kept elsewhere.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneCentro", b =>
            {
                b.Property<System.Guid>("Id")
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

                b.Property<System.Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // NumeroGiorniFuturi and NumeroGiorniPassati are plain integers with no range
                // check at this level. Negative or zero values reach the table unchanged.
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

            // ConfigurazioniSistema has no centre or property column, so its rows are not scoped
            // to either. The schema does not limit the table to a single row.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneSistema", b =>
            {
                b.Property<System.Guid>("Id")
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

                // This is a plain uuid with no foreign key in this model. The database does not
                // check that the referenced master-check template exists.
                b.Property<System.Guid>("IdTemplateMasterCheckPredefinito")
                    .HasColumnType("uuid")
                    .HasColumnName("IdTemplateMasterCheckPredefinito");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // Lingua is free text with no length limit or list of allowed values at this
                // level.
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

            // MarchePneumatici holds tyre brands with a 50-character Nome and the shared audit
            // columns. Nome has no unique index, so two brand rows may carry the same name.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MarcaPneumatico", b =>
            {
                b.Property<System.Guid>("Id")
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

            // MasterCheck points to its work sheet through IdSchedaDiLavoro, a plain uuid with no
            // relationship or index. Its own check rows are instead tied to it by a real foreign
            // key declared near the end of this method.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
            {
                b.Property<System.Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // ChilometriValidati is a plain non-null boolean, so every MasterCheck row starts
                // with an explicit true or false rather than an unknown state.
                b.Property<bool>("ChilometriValidati")
                    .HasColumnType("boolean");

                // ControlloFreni, ControlloLampade and ControlloPneumatici are required jsonb
                // objects, not Maybe values. Each master check row must hold all three.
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

                b.Property<System.Guid>("IdSchedaDiLavoro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdSchedaDiLavoro");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // Validato and ValidatoConErrori are independent booleans. No constraint in this
                // model rules out any of the four combinations, including both true.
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

            // ModelliControlloMasterCheck holds reusable check definitions with soft delete and
            // versioning. Their EsitoNegativo and Valore parts reappear as copied
            // ModelloEsitoNegativo and ModelloValore fields on ControlliMasterCheck rows.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b =>
            {
                b.Property<System.Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // Codice is unbounded text with neither an index nor a uniqueness rule, so two
                // definitions can share a code.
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

                b.Property<Maybe<EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // IdCentro here is an optional Maybe<Identity> in jsonb, unlike the uuid IdCentro
                // on other aggregates. An empty value leaves the row tied to no centre, and there
                // is no btree index on it.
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

                // NonModificabile is only stored data. The database itself does not block updates
                // to rows where it is true.
                b.Property<bool>("NonModificabile")
                    .HasColumnType("boolean");

                b.Property<string>("Stato")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Stato");

                // Testo allows 250 characters, the same cap as Testo on ControlliMasterCheck, so a
                // definition's text fits when copied into a check row.
                b.Property<string>("Testo")
                    .IsRequired()
                    .HasMaxLength(250)
                    .HasColumnType("character varying(250)");

                // Tipo here is unbounded text, while Tipo on ControlliMasterCheck is varchar(2). A
                // three-character value stored here would fail if written unchanged into a check
                // row.
                b.Property<string>("Tipo")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Tipo");

                // Valore is optional, and an absent value is held in the jsonb Maybe rather than
                // as SQL NULL.
                b.Property<Maybe<ModelloValoreControlloMasterCheck>>("Valore")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("ModelliControlloMasterCheck");
            });

            // ModelliServizio holds service definitions with a price, a 250-character description
            // and an optional centre id. An empty IdCentro leaves the model attached to no centre.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloServizio", b =>
            {
                b.Property<System.Guid>("Id")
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

                // Descrizione accepts up to 250 characters. For comparison, a 120-character text
                // fits here but exceeds both the 100-character cap on Lavori and the 50-character
                // cap on LavoriAddizionali.
                b.Property<string>("Descrizione")
                    .IsRequired()
                    .HasMaxLength(250)
                    .HasColumnType("character varying(250)");

                // IdCentro is an optional jsonb Identity with no index. Filtering models by centre
                // has to look inside the JSON of each row.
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

                // PrezzoUnitario uses numeric with no precision or scale, so the database stores
                // amounts at whatever scale it is given.
                b.Property<decimal>("PrezzoUnitario")
                    .HasColumnType("numeric")
                    .HasColumnName("PrezzoUnitario");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("ModelliServizio");
            });

            // PacchettiServizi groups services under a code, name and description. The grouped
            // service ids travel in a single jsonb column rather than a child table.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.PacchettoServizi", b =>
            {
                b.Property<System.Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // Codice has no unique index here either, so two packages may share a code.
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

                // The service list is stored as one jsonb array of ids, not as a join table. The
                // referenced services are not enforced by foreign keys, and an empty collection is
                // an empty array.
                b.Property<System.Collections.Generic.IReadOnlyCollection<Identity>>("Servizi")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("PacchettiServizi");
            });

            // Ponti holds named lifts or bays per centre with a one-character Stato, the same cap
            // as on Addetti. Writing a two-character state value fails with a length error.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Ponte", b =>
            {
                b.Property<System.Guid>("Id")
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

                // IdCentro is a required uuid with no index, so listing the Ponti of one centre
                // reads the whole table.
                b.Property<System.Guid>("IdCentro")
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

            // Proprieta is the owning level above centres and customers. Its codes and names are
            // unbounded text.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta", b =>
            {
                b.Property<System.Guid>("Id")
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

                // PartitaIva and CodiceProprieta have no unique index, so the database accepts two
                // rows with the same value.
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

            // SchedeDiLavoro is the work sheet aggregate. It is the parent of six child tables
            // (Lavori, LavoriAddizionali and four tyre tables) through their SchedaDiLavoroId
            // keys, and it references client, centre, vehicle and template by plain ids.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
            {
                b.Property<System.Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // Appuntamento is an optional jsonb value. The date and time split out in
                // ViewSchedeDiLavoro come from the view's own SQL, not from separate columns in
                // this table.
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

                // YearMonth and LocalDateTime are wrapped in Maybe and stored as jsonb, so they
                // have no zone and no native date column.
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

                b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<string>>("ErpVersion")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<System.Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");

                b.Property<System.Guid>("IdCliente")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCliente");

                // IdTemplateMasterCheck is a required uuid, so every work sheet names a
                // master-check template. No foreign key verifies that the template row exists.
                b.Property<System.Guid>("IdTemplateMasterCheck")
                    .HasColumnType("uuid")
                    .HasColumnName("IdTemplateMasterCheck");

                // IdVeicolo is optional, so a work sheet can exist with no vehicle. This is why
                // the view's vehicle fields below are nullable.
                b.Property<Maybe<Identity>>("IdVeicolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<IspezioneVeicolo>>("IspezioneVeicolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // KilometriAttuali is an optional jsonb value, not a number column, so range
                // filters on mileage need JSON extraction in SQL.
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

                // OrigineErp is a non-null boolean recorded per work sheet.
                b.Property<bool>("OrigineErp")
                    .HasColumnType("boolean");

                // Stato on this table is unbounded text, unlike the one-character Stato on Addetti
                // and Ponti.
                b.Property<string>("Stato")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Stato");

                b.Property<string>("TipoCliente")
                    .IsRequired()
                    .HasMaxLength(3)
                    .HasColumnType("character varying(3)")
                    .HasColumnName("TipoCliente");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                // SchedeDiLavoro has GIN indexes on the CRM and ERP codes, and btree indexes on
                // centre and client for filtered lists.
                b.HasIndex("CodiceCrm")
                    .HasMethod("gin");

                b.HasIndex("CodiceErp")
                    .HasMethod("gin");

                // The btree indexes on IdCentro and IdCliente make SchedeDiLavoro one of the
                // tables where IdCentro is indexed; Addetti, Clienti, Ponti and Veicoli leave it
                // unindexed.
                b.HasIndex("IdCentro");

                b.HasIndex("IdCliente");

                b.ToTable("SchedeDiLavoro");
            });

            // TemplateMasterCheck keeps its checks embedded in the row, and the view
            // ViewModelliControlloTemplateMasterCheck exposes them per check with a TemplateId.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
            {
                b.Property<System.Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<string>("Codice")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Codice");

                // The template's checks live inside the row as a jsonb list. Their order in the
                // stored list is their order when read back.
                b.Property<System.Collections.Immutable.ImmutableList<ModelloControlloTemplateMasterCheck>>("Controlli")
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

                // IdCentro is optional here, so a template may apply to no particular centre.
                // TemplateModelliServizi instead requires a uuid.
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

            // TemplateModelliServizi groups service models for a centre, with the list embedded as
            // jsonb. It has a required IdCentro and, unlike most aggregates, no code, name or
            // state column.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateModelliServizi", b =>
            {
                b.Property<System.Guid>("Id")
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

                // IdCentro is a required uuid with no index or uniqueness, so one centre can own
                // several templates.
                b.Property<System.Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // Modelli is a read-only collection serialised into one jsonb column. Adding or
                // removing a single entry rewrites the whole column, and an empty collection is
                // still a non-null value.
                b.Property<System.Collections.Generic.IReadOnlyCollection<ModelloServizioTemplateModelliServizi>>("Modelli")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("TemplateModelliServizi");
            });

            // UtentiApi stores API accounts with credentials, an optional centre and property
            // scope, a reset token and a last-access time. Username is the only unique column
            // besides the key.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.UtenteApi", b =>
            {
                b.Property<System.Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // Abilitato is a non-null boolean stored per account; the schema attaches no
                // behaviour to it.
                b.Property<bool>("Abilitato")
                    .HasColumnType("boolean");

                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("CreationDate")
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

                b.Property<Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Denominazione allows 128 characters, a wider cap than the 50 used for names
                // elsewhere in this model.
                b.Property<string>("Denominazione")
                    .IsRequired()
                    .HasMaxLength(128)
                    .HasColumnType("character varying(128)");

                // Email is unbounded text with no unique index, so two accounts may share an
                // address while their usernames differ.
                b.Property<string>("Email")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Email");

                // IdCentro and IdProprieta are both optional here. An account with both empty is
                // not scoped to a centre or property in the stored data.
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

                // Password is plain text in the model. Whatever the application writes is stored
                // unchanged.
                b.Property<string>("Password")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Password");

                b.Property<Maybe<ResetPasswordToken>>("ResetPasswordToken")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // UltimoAccesso is a LocalDateTime inside a Maybe, so it carries no zone or
                // offset. Comparing it with the timestamptz audit columns needs an agreed zone.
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

                // This unique index makes the database reject a second UtentiApi row with the same
                // Username. That includes rows marked Deleted, since the index has no filter.
                b.HasIndex("Username")
                    .IsUnique();

                b.ToTable("UtentiApi");
            });

            // Veicoli belong to a client and a property through indexed uuids, and to a centre
            // through an unindexed one. Driver and manager details are optional jsonb values.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
            {
                b.Property<System.Guid>("Id")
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

                // Driver and Gestore are optional jsonb objects, while ViewVeicoli exposes
                // DenominazioneDriver and DenominazioneGestore as required text. The view's SQL
                // decides what appears when they are empty.
                b.Property<Maybe<AnagraficaPersona>>("Driver")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<string>>("ErpVersion")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<AnagraficaGestore>>("Gestore")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // IdCentro is required but not indexed, unlike IdCliente and IdProprieta below.
                b.Property<System.Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");

                b.Property<System.Guid>("IdCliente")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCliente");

                b.Property<System.Guid>("IdProprieta")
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

                b.Property<string>("Targa")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Targa");

                // Tipo is unbounded text, while TipoCliente is held to three characters, matching
                // Clienti.Tipo, so a customer type copied from Clienti always fits.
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

                // The IdCliente and IdProprieta indexes serve the per-client and per-property
                // vehicle lists. Neither is unique, so a client can have many vehicles.
                b.HasIndex("IdCliente");

                b.HasIndex("IdProprieta");

                // Targa has a non-unique index. The same plate can appear on more than one vehicle
                // row.
                b.HasIndex("Targa");

                b.ToTable("Veicoli");
            });

            // ControlliMasterCheck holds the individual check rows of a MasterCheck. Unlike
            // aggregates, they carry no audit, soft-delete or Version columns, so they are changed
            // and removed along with their parent rather than on their own.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
            {
                b.Property<System.Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // Esito is optional, so a check row can exist before any outcome is recorded.
                b.Property<Maybe<EsitoControlloMasterCheck>>("Esito")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // MasterCheckId is a non-null uuid, so every check row must belong to a master
                // check. This matches IsRequired on its relationship further down.
                b.Property<System.Guid>("MasterCheckId")
                    .HasColumnType("uuid");

                // ModelloEsitoNegativo and ModelloValore use the same types as EsitoNegativo and
                // Valore on ModelliControlloMasterCheck. The schema holds them as copies inside
                // the check row, not as references, so later edits to a definition do not change
                // existing checks.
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

                // Obbligatorio is a non-null flag per check; nothing in the schema ties it to
                // whether Esito is filled.
                b.Property<bool>("Obbligatorio")
                    .HasColumnType("boolean");

                // Ordine is a plain integer. Duplicates and gaps are not prevented by the schema.
                b.Property<int>("Ordine")
                    .HasColumnType("integer");

                b.Property<string>("Testo")
                    .IsRequired()
                    .HasMaxLength(250)
                    .HasColumnType("character varying(250)");

                // Tipo here is capped at two characters, while the same name elsewhere is
                // unbounded text.
                b.Property<string>("Tipo")
                    .IsRequired()
                    .HasMaxLength(2)
                    .HasColumnType("character varying(2)")
                    .HasColumnName("Tipo");

                b.HasKey("Id");

                // The index on MasterCheckId backs the required foreign key below. It serves both
                // loading a master check's checks and the cascade delete.
                b.HasIndex("MasterCheckId");

                b.ToTable("ControlliMasterCheck");

                // This text is stored as a comment on the ControlliMasterCheck table. Because it
                // is part of the model, changing or removing it produces a schema change in the
                // next migration.
                b.HasComment("AutomaticEagerLoading");
            });

            // Lavori holds the work lines of a work sheet, with assignment ids, price and quantity
            // as optional jsonb values. Unlike LavoriAddizionali, it also has an ERP line number.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
            {
                b.Property<System.Guid>("Id")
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

                // Descrizione allows 100 characters here. A 60-character description fits in
                // Lavori but fails in LavoriAddizionali and in the view type, both capped at 50.
                b.Property<string>("Descrizione")
                    .IsRequired()
                    .HasMaxLength(100)
                    .HasColumnType("character varying(100)");

                // Lavori already carries Eseguito and FirmaEsecuzione in this snapshot. The two
                // columns added to LavoriAddizionali in Up mirror these.
                b.Property<bool>("Eseguito")
                    .HasColumnType("boolean");

                b.Property<Maybe<FirmaAddetto>>("FirmaEsecuzione")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // IdAddettoAssegnato and IdPonteAssegnato are optional ids stored as jsonb, with
                // no foreign keys to Addetti or Ponti. An empty value means no assignment, and a
                // stale id is kept as is.
                b.Property<Maybe<Identity>>("IdAddettoAssegnato")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Identity>>("IdModelloLavoro")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Identity>>("IdPonteAssegnato")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // NumeroRigaErp is an optional integer inside jsonb, so it cannot be compared as a
                // number in SQL without extracting it from the JSON.
                b.Property<Maybe<int>>("NumeroRigaErp")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // PrezzoUnitario is a Maybe of Importo in jsonb, unlike the plain numeric price on
                // ModelliServizio. An SQL SUM over the column does not work without first
                // extracting the amount from the JSON.
                b.Property<Maybe<Importo>>("PrezzoUnitario")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Quantita>>("Quantita")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // SchedaDiLavoroId is a nullable shadow key. A Lavoro row may exist without a work
                // sheet, and when the sheet is deleted its rows go with it through cascade.
                b.Property<System.Guid?>("SchedaDiLavoroId")
                    .HasColumnType("uuid");

                b.HasKey("Id");

                // The GIN index on CodiceArticolo lets queries find work lines by article code
                // inside the JSON. LavoriAddizionali has the same index below.
                b.HasIndex("CodiceArticolo")
                    .HasMethod("gin");

                // This index backs the SchedaDiLavoroId foreign key, serving both loading a
                // sheet's lines and the cascade delete.
                b.HasIndex("SchedaDiLavoroId");

                b.ToTable("Lavori");

                b.HasComment("AutomaticEagerLoading");
            });

            // LavoriAddizionali mirrors Lavori without NumeroRigaErp and with a 50-character
            // description. The Eseguito and FirmaEsecuzione properties below are the model side of
            // the two columns Up adds.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAddizionale", b =>
            {
                b.Property<System.Guid>("Id")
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

                // Descrizione here is capped at 50 characters, while Lavori allows 100. Moving a
                // description from Lavori into this table can exceed the limit.
                b.Property<string>("Descrizione")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");

                // This is the model side of the Eseguito column added in Up. The two must agree on
                // type and nullability.
                b.Property<bool>("Eseguito")
                    .HasColumnType("boolean");

                // This is the model side of FirmaEsecuzione from Up. IsRequired on a Maybe means
                // the column is never NULL and emptiness lives in the JSON.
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

                // SchedaDiLavoroId is nullable, as on Lavori. A row with a null key is not deleted
                // by the cascade, since it has no parent sheet.
                b.Property<System.Guid?>("SchedaDiLavoroId")
                    .HasColumnType("uuid");

                b.HasKey("Id");

                b.HasIndex("CodiceArticolo")
                    .HasMethod("gin");

                // As on Lavori, this index supports loading and cascade-deleting a sheet's extra
                // work rows.
                b.HasIndex("SchedaDiLavoroId");

                b.ToTable("LavoriAddizionali");

                b.HasComment("AutomaticEagerLoading");
            });

            // PneumaticiInDeposito records stored tyres on a work sheet. It has storage fields
            // (Ubicazione, TipoCerchio) and an optional Posizione, and it has no IdLavoro column,
            // unlike the tyres in use, removed and sold.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInDeposito", b =>
            {
                b.Property<System.Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<Maybe<string>>("Cai")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<string>("Categoria")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Categoria");

                // IdMarca is a required uuid with no foreign key to MarchePneumatici. A brand row
                // can be deleted while tyres still point to it.
                b.Property<System.Guid>("IdMarca")
                    .HasColumnType("uuid")
                    .HasColumnName("IdMarca");

                // Misura is a required jsonb object, not a Maybe, so every stored tyre must record
                // its size.
                b.Property<MisuraPneumatico>("Misura")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<string>>("Modello")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // NomeMarca copies the brand name with the same 50-character cap as
                // MarchePneumatici.Nome, so any brand name fits. Nothing in the model keeps the
                // copy in step when the brand is renamed.
                b.Property<string>("NomeMarca")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");

                // Posizione is optional jsonb here. A stored tyre can have no recorded position.
                b.Property<Maybe<PosizionePneumatico>>("Posizione")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<System.Guid?>("SchedaDiLavoroId")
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

                b.ToTable("PneumaticiInDeposito");

                b.HasComment("AutomaticEagerLoading");
            });

            // PneumaticiInUso records the tyres currently fitted, with a required text position
            // and an optional link to a work line.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInUso", b =>
            {
                b.Property<System.Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<Maybe<string>>("Cai")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<string>("Categoria")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Categoria");

                // IdLavoro is an optional jsonb Identity with no foreign key into Lavori. An empty
                // value means the tyre is tied to no work line.
                b.Property<Maybe<Identity>>("IdLavoro")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<System.Guid>("IdMarca")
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

                // Posizione is required text on tyres in use and removed tyres. On tyres in
                // storage it is an optional Maybe in jsonb.
                b.Property<string>("Posizione")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Posizione");

                b.Property<System.Guid?>("SchedaDiLavoroId")
                    .HasColumnType("uuid");

                b.Property<Maybe<UsuraPneumatico>>("Usura")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.HasKey("Id");

                b.HasIndex("SchedaDiLavoroId");

                b.ToTable("PneumaticiInUso");

                b.HasComment("AutomaticEagerLoading");
            });

            // PneumaticiSmontati records removed tyres with a required Destinazione and an
            // optional work-line link, matching the other tyre tables in its brand, size and wear
            // fields.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoSmontato", b =>
            {
                b.Property<System.Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<Maybe<string>>("Cai")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<string>("Categoria")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Categoria");

                // Destinazione is required unbounded text, so every removed tyre row must state
                // one.
                b.Property<string>("Destinazione")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Destinazione");

                // This is the model side of the IdLavoro column that y88 adds to
                // PneumaticiSmontati with the same jsonb type and non-null setting.
                b.Property<Maybe<Identity>>("IdLavoro")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<System.Guid>("IdMarca")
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

                b.Property<System.Guid?>("SchedaDiLavoroId")
                    .HasColumnType("uuid");

                b.Property<Maybe<UsuraPneumatico>>("Usura")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.HasKey("Id");

                b.HasIndex("SchedaDiLavoroId");

                b.ToTable("PneumaticiSmontati");

                b.HasComment("AutomaticEagerLoading");
            });

            // PneumaticiVenduti records sold tyres. It has a Montato flag and a required uuid
            // IdLavoro, and it has no Posizione or Usura column.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoVenduto", b =>
            {
                b.Property<System.Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<Maybe<string>>("Cai")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<string>("Categoria")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Categoria");

                // IdLavoro is a required uuid on sold tyres. On tyres in use and removed tyres it
                // is an optional Maybe in jsonb.
                b.Property<System.Guid>("IdLavoro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdLavoro");

                b.Property<System.Guid>("IdMarca")
                    .HasColumnType("uuid")
                    .HasColumnName("IdMarca");

                b.Property<MisuraPneumatico>("Misura")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<string>>("Modello")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Montato is a non-null boolean, so each sold tyre row states explicitly whether
                // it was fitted.
                b.Property<bool>("Montato")
                    .HasColumnType("boolean");

                b.Property<string>("NomeMarca")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");

                b.Property<System.Guid?>("SchedaDiLavoroId")
                    .HasColumnType("uuid");

                b.HasKey("Id");

                b.HasIndex("SchedaDiLavoroId");

                b.ToTable("PneumaticiVenduti");

                b.HasComment("AutomaticEagerLoading");
            });

            // ClienteView flattens customer data into plain text columns for listing. Its key is
            // the customer Id, so each view row must have a distinct Id for EF Core to track
            // results correctly.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.ClienteView", b =>
            {
                b.Property<System.Guid>("Id")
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

                b.Property<System.Guid>("IdProprieta")
                    .HasColumnType("uuid")
                    .HasColumnName("IdProprieta");

                b.Property<string>("Provincia")
                    .IsRequired()
                    .HasColumnType("text");

                // Tipo keeps the three-character cap of Clienti.Tipo, so the view column matches
                // the table it reads from.
                b.Property<string>("Tipo")
                    .IsRequired()
                    .HasMaxLength(3)
                    .HasColumnType("character varying(3)")
                    .HasColumnName("Tipo");

                b.HasKey("Id");

                // ClienteView maps to the database view ViewClienti. Migrations do not create or
                // alter views from these mappings, so the view's SQL must be kept in line with
                // these properties separately.
                b.ToView("ViewClienti");
            });

            // LavoroView exposes work lines together with assignee and bay names. Adding Eseguito
            // and FirmaEsecuzione to the tables in Up leaves this view type unchanged: it still
            // lists neither column.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.LavoroView", b =>
            {
                b.Property<System.Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // AddettoAssegnato and PonteAssegnato are required text here, while the ids they
                // go with are optional. The view SQL is what decides the text shown for an
                // unassigned line.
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

                // The 50-character limit mirrors LavoriAddizionali, not Lavori's 100.
                b.Property<string>("Descrizione")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");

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

            // This view type exposes the checks embedded in each TemplateMasterCheck as one row
            // per check, identified by Id and linked back by TemplateId.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.ModelloControlloTemplateMasterCheckView", b =>
            {
                b.Property<System.Guid>("Id")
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

                // TemplateId is a required uuid in the view and has no declared relationship to
                // TemplateMasterCheck, so EF Core cannot navigate from a check row to its template
                // here.
                b.Property<System.Guid>("TemplateId")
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

            // SchedaDiLavoroView joins work sheet data with customer and vehicle fields for lists.
            // It splits the appointment into native date and time columns that can be sorted and
            // filtered directly.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.SchedaDiLavoroView", b =>
            {
                b.Property<System.Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // AnalisiVeicolo has the same type as IspezioneVeicolo on SchedeDiLavoro but a
                // different property name, so the view SQL must supply a column named
                // AnalisiVeicolo.
                b.Property<Maybe<IspezioneVeicolo>>("AnalisiVeicolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Appuntamento>>("Appuntamento")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // DataAppuntamento and OraAppuntamento are nullable native date and time columns
                // in the view. A row with no appointment reads them as null.
                b.Property<LocalDate?>("DataAppuntamento")
                    .HasColumnType("date");

                b.Property<Maybe<LocalDateTime>>("DataTermine")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<string>("DenominazioneCliente")
                    .IsRequired()
                    .HasColumnType("text");

                b.Property<System.Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");

                b.Property<System.Guid>("IdCliente")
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

                // OraAppuntamento is a nullable LocalTime mapped to time, without a zone.
                // Combining it with DataAppuntamento gives a local date and time, not an instant.
                b.Property<LocalTime?>("OraAppuntamento")
                    .HasColumnType("time");

                b.Property<string>("Stato")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Stato");

                // Targa and TipoVeicolo are not required in this view, so a work sheet with no
                // vehicle yields null here. In ViewVeicoli, Targa is required.
                b.Property<string>("Targa")
                    .HasColumnType("text");

                b.Property<string>("TipoCliente")
                    .IsRequired()
                    .HasMaxLength(3)
                    .HasColumnType("character varying(3)")
                    .HasColumnName("TipoCliente");

                b.Property<string>("TipoVeicolo")
                    .HasColumnType("text");

                b.HasKey("Id");

                b.ToView("ViewSchedeDiLavoro");
            });

            // VeicoloView lists vehicles with the names of their customer, driver and manager as
            // text, keyed by the vehicle Id.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.VeicoloView", b =>
            {
                b.Property<System.Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<string>("DenominazioneCliente")
                    .IsRequired()
                    .HasColumnType("text");

                // DenominazioneDriver and DenominazioneGestore are required text even though the
                // underlying Driver and Gestore are optional on Veicoli.
                b.Property<string>("DenominazioneDriver")
                    .IsRequired()
                    .HasColumnType("text");

                b.Property<string>("DenominazioneGestore")
                    .IsRequired()
                    .HasColumnType("text");

                b.Property<System.Guid>("IdCliente")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCliente");

                b.Property<System.Guid>("IdProprieta")
                    .HasColumnType("uuid")
                    .HasColumnName("IdProprieta");

                // Targa is required in this view, so vehicle rows always carry a plate here,
                // unlike the nullable Targa of ViewSchedeDiLavoro.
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
                // This relationship is required and cascades. Deleting a MasterCheck deletes its
                // checks, and a check cannot be saved without one.
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                    .WithMany("Controlli")
                    .HasForeignKey("MasterCheckId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
            {
                // This relationship is optional, because the key is nullable, yet it still
                // cascades on delete of the work sheet. The same pattern holds for every child of
                // SchedaDiLavoro below.
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                    .WithMany("Lavori")
                    .HasForeignKey("SchedaDiLavoroId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAddizionale", b =>
            {
                // Extra work rows follow their work sheet on delete, like Lavori.
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                    .WithMany("LavoriAddizionali")
                    .HasForeignKey("SchedaDiLavoroId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Stored tyre rows follow their work sheet on delete, the same optional cascading link
            // as Lavori.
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

            // Sold tyre rows also cascade with their work sheet. A deleted sheet takes its
            // required IdLavoro values with it, but only in this table: the Lavori rows they point
            // to are removed by their own cascade.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoVenduto", b =>
            {
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                    .WithMany("PneumaticiVenduti")
                    .HasForeignKey("SchedaDiLavoroId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
            {
                // Controlli is the navigation back to the checks, paired with
                // WithMany("Controlli") above.
                b.Navigation("Controlli");
            });

            // These navigations are the collection sides of the six SchedaDiLavoroId relationships
            // above. Each name must match its WithMany.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
            {
                // Lavori is the first of the six work-sheet collections, each named to match a
                // WithMany call in the relationship blocks above.
                b.Navigation("Lavori");

                b.Navigation("LavoriAddizionali");

                b.Navigation("PneumaticiInDeposito");

                b.Navigation("PneumaticiInUso");

                b.Navigation("PneumaticiSmontati");

                // PneumaticiVenduti closes the list. Renaming any of these navigations without
                // renaming the matching WithMany would leave the two sides of a relationship
                // mismatched in the next generated migration.
                b.Navigation("PneumaticiVenduti");
            });
        }
    }
}
