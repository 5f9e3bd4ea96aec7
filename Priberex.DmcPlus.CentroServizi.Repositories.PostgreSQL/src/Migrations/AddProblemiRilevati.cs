/*
 * Adds the ProblemiRilevati table to a PostgreSQL database through EF Core, and records the full
 * model the database should match once that is done. Up creates the table with a uuid key, jsonb
 * columns for optional and list values, and a nullable uuid that points at SchedeDiLavoro with
 * cascading delete, then indexes that column. Down drops the table, which also drops its rows,
 * key, foreign key and index. BuildTargetModel never touches the database: it rebuilds, through
 * entity names given as strings plus explicit column types, the mapping of every aggregate, child
 * entity and read-only view at this point. The migrator runs Up or Down against the
 * CentroServiziDbContext database in migration-id order, and Up needs SchedeDiLavoro to exist
 * already, because the new foreign key refers to it.
 */
using System;
using Priberex.DddInfrastructure.Core;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// DbContext binds this migration to CentroServiziDbContext, so it is applied only for that
    /// context. The Migration attribute supplies the id that EF sorts migrations by and stores in
    /// its history table once Up succeeds. If the id string changed after the migration had been
    /// applied, EF would treat it as pending and run Up again. CreateTable would then fail, because
    /// ProblemiRilevati would already exist.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20210111114854_y96")]
    public class AddProblemiRilevati : Migration
    {
        /// <summary>
        /// Runs two operations in sequence inside the migrator's transaction: table creation, then
        /// the index. The index operation names the table, so it must come after CreateTable. If
        /// either operation fails, the migration id is not recorded as applied, and the next update
        /// tries the whole method again.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each column's CLR type is given only so EF can work out the database type. The
            // explicit type strings decide the actual PostgreSQL types. Every column except
            // SchedaDiLavoroId is NOT NULL, including the jsonb columns typed as Maybe. An absent
            // optional value therefore has to be held inside the JSON document, because the column
            // can never be SQL NULL. DescrizioniProblemiRilevati keeps a whole list of value
            // objects in one jsonb cell, so its items get no rows, keys or constraints of their
            // own.
            migrationBuilder.CreateTable(
                name: "ProblemiRilevati",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    TipoModelloControlloMasterCheck = table.Column<string>(type: "text", nullable: false),
                    IdControlloMasterCheck = table.Column<Maybe<Identity>>(type: "jsonb", nullable: false),
                    DescrizioneTipologiaControllo = table.Column<string>(type: "text", nullable: false),
                    DescrizionePosizioneControllo = table.Column<Maybe<string>>(type: "jsonb", nullable: false),
                    DescrizioniProblemiRilevati = table.Column<System.Collections.Immutable.ImmutableList<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.DescrizioneProblemaRilevato>>(type: "jsonb", nullable: false),
                    Risposta = table.Column<string>(type: "text", nullable: false),
                    SchedaDiLavoroId = table.Column<Guid>(type: "uuid", nullable: true)
                },
                constraints: table =>
                {
                    // The primary key rests on the uuid Id alone. Nothing in this table generates
                    // the value, so each row needs an Id supplied on insert, and a duplicate Id is
                    // rejected by the key constraint.
                    table.PrimaryKey("PK_ProblemiRilevati", x => x.Id);
                    // SchedaDiLavoroId is nullable, so a row may exist with no parent, and such a
                    // row is never touched by the cascade. When a SchedeDiLavoro row is deleted,
                    // PostgreSQL deletes every ProblemiRilevati row whose SchedaDiLavoroId equals
                    // that parent's Id. The constraint name is 51 characters long (3 + 16 + 1 + 14
                    // + 1 + 16), so it fits within the 63-character identifier limit set in
                    // BuildTargetModel and is not truncated.
                    table.ForeignKey(
                        name: "FK_ProblemiRilevati_SchedeDiLavoro_SchedaDiLavoroId",
                        column: x => x.SchedaDiLavoroId,
                        principalTable: "SchedeDiLavoro",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                },
                comment: "AutomaticEagerLoading");

            // PostgreSQL does not index foreign-key columns on its own. This btree index serves
            // lookups of all problems for one SchedaDiLavoro, and it also serves the scan the
            // cascade makes when a parent row is deleted. It is not unique: one SchedaDiLavoro can
            // have many problems, and many rows may hold NULL.
            migrationBuilder.CreateIndex(
                name: "IX_ProblemiRilevati_SchedaDiLavoroId",
                table: "ProblemiRilevati",
                column: "SchedaDiLavoroId");
        }

        /// <summary>
        /// Reverts Up. The foreign key and the index belong to the table, so dropping the table
        /// removes them too, and no separate drop steps are needed. Every stored ProblemiRilevati
        /// row is lost when this runs.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Only ProblemiRilevati is dropped. SchedeDiLavoro and the other tables keep their
            // data, since the cascade runs only from parent to child.
            migrationBuilder.DropTable(
                name: "ProblemiRilevati");
        }

        /// <summary>
        /// Describes the whole model, not just the new table, as it stands once this migration is
        /// applied. Entities are named by string, and properties are declared with their CLR type
        /// and column type. This snapshot therefore stays fixed, even if the domain classes change
        /// later. Relationships are declared in separate blocks after all entity blocks, so each
        /// side of a relationship is already known by name when it is linked. Navigations are
        /// declared last.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // UseIdentityByDefaultColumns sets Npgsql's value-generation strategy for integer
            // keys. Every key in this model is a Guid Id, so the strategy would only apply to
            // integer keys added later. MaxIdentifierLength of 63 matches PostgreSQL's limit on
            // identifier length, and EF shortens any longer generated name for tables, keys or
            // indexes to fit it.
            modelBuilder
                .UseIdentityByDefaultColumns()
                .HasAnnotation("Relational:MaxIdentifierLength", 63)
                .HasAnnotation("ProductVersion", "5.0.0");

            // Maps Addetto to the Addetti table. Its audit columns follow a pattern that recurs
            // across every aggregate table here: CreatedBy, LastModifiedBy and the optional
            // DeletedBy as jsonb; CreationDate and LastModifiedDate as timestamptz; the optional
            // DeletedDate as jsonb; a Deleted boolean; and a numeric Version. IdCentro is a plain
            // uuid. The model declares no relationship on it, so the database does not check it
            // against Centri.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
            {
                // HasColumnName repeats the property name, so the column is called Id, exactly as
                // the property is. Renaming the property without changing this mapping would leave
                // the column name unchanged. The Id is the table's primary key, declared further
                // down.
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // IsRequired makes the column NOT NULL. The varchar(50) type makes PostgreSQL
                // reject any value longer than 50 characters with an error, instead of cutting it
                // short. A 51-character surname would therefore fail the whole save.
                b.Property<string>("Cognome")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");

                // UserInfo is a value object stored as one jsonb document. It is required, so
                // every row must carry a creator. Its inner fields get no columns of their own and
                // can be reached in SQL only through JSON operators.
                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // PostgreSQL's timestamp with time zone stores an instant, not the zone it was
                // written in. Two ZonedDateTime values for the same moment in different zones
                // therefore end up as the same stored value.
                b.Property<NodaTime.ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                // The Maybe wrapper is marked required, so the column is NOT NULL. A row that has
                // never been deleted still holds a JSON value here, and the "no value" case lives
                // inside that JSON. A SQL IS NULL test will not find undeleted rows.
                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Unlike CreationDate, the optional deletion time is kept in jsonb rather than
                // timestamptz. A date range filter on it must therefore extract and convert the
                // JSON value, because a plain timestamp comparison cannot be used on this column.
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

                // Ruolo is limited to exactly one character or less by varchar(1). Any code that
                // writes a two-character value gets a database error. Stato below has the same
                // limit.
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

                // Version is a concurrency token, so EF adds its original value to the WHERE
                // clause of each UPDATE and DELETE on this row. If another writer has changed
                // Version in the meantime, no row matches, and EF raises
                // DbUpdateConcurrencyException. numeric(20,0) holds whole numbers of up to 20
                // digits, enough for any unsigned 64-bit value such as 18446744073709551615.
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("Addetti");
            });

            // Maps Centro to the Centri table. IdProprieta is a plain uuid with no declared
            // relationship to Proprieta. NomeErp is an optional string held as jsonb rather than
            // as nullable text.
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

                b.Property<Maybe<string>>("NomeErp")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Recapito is a required value object, not wrapped in Maybe, so every Centro row
                // must hold a full contact document in this jsonb column.
                b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Recapito>("Recapito")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                // These two btree indexes are not unique. Two Centri rows may share a
                // CodiceCentro, and the database will not stop it. They speed up equality lookups
                // by code and by owning Proprieta.
                b.HasIndex("CodiceCentro");

                b.HasIndex("IdProprieta");

                b.ToTable("Centri");
            });

            // Maps Cliente to the Clienti table. It holds both an optional B2B record and an
            // optional B2C record in separate jsonb columns. The schema does not enforce that only
            // one is set. The external CRM and ERP codes and their version strings are also
            // optional jsonb values.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // Each optional value object below is a NOT NULL jsonb column whose JSON marks
                // presence or absence. Adding a field to one of these value object types changes
                // only the JSON shape, not the table, so no migration is needed for it.
                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.InformativaPrivacy>>("AccettazionePrivacy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaClienteB2B>>("AnagraficaB2B")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaClienteB2C>>("AnagraficaB2C")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<NodaTime.ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<Maybe<string>>("CrmVersion")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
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

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // Tipo is capped at three characters. The same varchar(3) width is used for
                // TipoCliente on SchedeDiLavoro, Veicoli and the views, so values copied between
                // them keep fitting.
                b.Property<string>("Tipo")
                    .IsRequired()
                    .HasMaxLength(3)
                    .HasColumnType("character varying(3)")
                    .HasColumnName("Tipo");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                // GIN indexes on jsonb support containment (@>) and key-existence queries. A plain
                // btree index cannot serve those, which is why these JSON lookups by external code
                // get HasMethod("gin"). An equality test on the whole document still cannot use a
                // GIN index. A query has to be written as containment to benefit from it.
                b.HasIndex("CodiceCrm")
                    .HasMethod("gin");

                b.HasIndex("CodiceErp")
                    .HasMethod("gin");

                // IdProprieta gets a normal btree index for equality filters. IdCentro on Clienti
                // has no index in this model.
                b.HasIndex("IdProprieta");

                b.ToTable("Clienti");
            });

            // Maps ConfigurazioneCentro to ConfigurazioniCentro. Beyond the audit pattern it
            // stores a centre uuid and two integer day counts. PostgreSQL integer is 32-bit, so
            // each count must lie between -2147483648 and 2147483647.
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

                // IdCentro here has no index and no unique constraint. The schema therefore allows
                // several configuration rows for the same centre.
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

            // Maps ConfigurazioneSistema to ConfigurazioniSistema.
            // IdTemplateMasterCheckPredefinito is a non-null uuid, so every row must name a
            // template. The model declares no relationship to TemplateMasterCheck for it.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneSistema", b =>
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

                b.Property<Guid>("IdTemplateMasterCheckPredefinito")
                    .HasColumnType("uuid")
                    .HasColumnName("IdTemplateMasterCheckPredefinito");

                b.Property<UserInfo>("LastModifiedBy")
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

            // Maps MarcaPneumatico to MarchePneumatici. Nome uses the same 50-character width as
            // NomeMarca on the four tyre tables, so a brand name that fits here also fits there.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MarcaPneumatico", b =>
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

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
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

            // Maps MasterCheck to a table named MasterCheck. Its brake, lamp and tyre checks are
            // required value objects in jsonb. Its list of individual controls is not a column: it
            // is the ControlliMasterCheck child table, linked by the relationship declared near
            // the end.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<bool>("ChilometriValidati")
                    .HasColumnType("boolean");

                // These three columns are required and not wrapped in Maybe, so a MasterCheck row
                // cannot be saved without all three check documents.
                b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ControlloFreni>("ControlloFreni")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ControlloLampade>("ControlloLampade")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ControlloPneumatici>("ControlloPneumatici")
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

                // IdSchedaDiLavoro is a plain, non-null uuid with no index and no declared
                // relationship. Finding the MasterCheck for a given SchedaDiLavoro therefore scans
                // this table.
                b.Property<Guid>("IdSchedaDiLavoro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdSchedaDiLavoro");

                b.Property<UserInfo>("LastModifiedBy")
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

            // Maps ModelloControlloMasterCheck to ModelliControlloMasterCheck. Its negative
            // outcome and value settings are optional jsonb documents. Testo is capped at 250
            // characters and Nome at 50.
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

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // In these catalogue tables, IdCentro is an optional Identity stored in jsonb, not
                // a uuid column. A row can therefore exist without any centre. Filtering by centre
                // means comparing JSON values, and no index covers this column.
                b.Property<Maybe<Identity>>("IdCentro")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<UserInfo>("LastModifiedBy")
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

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloValoreControlloMasterCheck>>("Valore")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("ModelliControlloMasterCheck");
            });

            // Maps ModelloServizio to ModelliServizio. Besides its codes and texts, it holds an
            // optional unit price in jsonb and a seasonal-change flag. Its category is free text
            // with no length cap.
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

                // An absent price is kept inside the NOT NULL jsonb value. Price arithmetic in SQL
                // would first have to unpack the Importo document.
                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("ModelliServizio");
            });

            // Maps PacchettoServizi to PacchettiServizi, with the same catalogue fields as
            // ModelloServizio, but with a list of service identities in place of a price.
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

                // The services in a package are an immutable list of identities held as one jsonb
                // array. No join table or foreign key exists, so the database does not check that
                // each listed service exists. Removing one entry rewrites the whole array.
                b.Property<System.Collections.Immutable.ImmutableList<Identity>>("Servizi")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("PacchettiServizi");
            });

            // Maps Ponte to Ponti. It has a required IdCentro uuid, a 50-character name, and a
            // one-character Stato, limited the same way as on Addetti.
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

            // Maps Proprieta to a table of the same name. CodiceProprieta, PartitaIva and
            // RagioneSociale are required unbounded text. None of them is indexed or unique in
            // this model.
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

            // Maps SchedaDiLavoro to SchedeDiLavoro. Eight child collections hang off this
            // aggregate through the relationships declared near the end, including the new
            // ProblemiRilevati. Deleting a row here cascades to all eight child tables. Its
            // optional dates, notes, kilometres and vehicle reference are each stored in jsonb.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Appuntamento>>("Appuntamento")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<NodaTime.ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<Maybe<string>>("CrmVersion")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // The next-inspection month is a NodaTime YearMonth inside jsonb, not a date
                // column. Sorting or range-filtering it in SQL depends on how the value is laid
                // out in JSON.
                b.Property<Maybe<NodaTime.YearMonth>>("DataProssimaRevisione")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<NodaTime.LocalDateTime>>("DataTermine")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<string>>("ErpVersion")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");

                b.Property<Guid>("IdCliente")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCliente");

                // IdTemplateMasterCheck is a required uuid, so every SchedaDiLavoro names a
                // template. No relationship constrains it.
                b.Property<Guid>("IdTemplateMasterCheck")
                    .HasColumnType("uuid")
                    .HasColumnName("IdTemplateMasterCheck");

                // Unlike IdCliente, the vehicle reference is optional and lives in jsonb. A
                // SchedaDiLavoro can exist without a vehicle.
                b.Property<Maybe<Identity>>("IdVeicolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.IspezioneVeicolo>>("IspezioneVeicolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Kilometri>>("KilometriAttuali")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("NoteCliente")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("NoteInterne")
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

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                // GIN indexes cover the jsonb external codes, as on Clienti. Btree indexes cover
                // IdCentro and IdCliente, which serve per-centre and per-customer listings.
                b.HasIndex("CodiceCrm")
                    .HasMethod("gin");

                b.HasIndex("CodiceErp")
                    .HasMethod("gin");

                b.HasIndex("IdCentro");

                b.HasIndex("IdCliente");

                b.ToTable("SchedeDiLavoro");
            });

            // Maps TemplateMasterCheck to a table of the same name. Its controls are kept as an
            // embedded jsonb list, whereas a MasterCheck's controls live as rows in a separate
            // child table.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<string>("Codice")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Codice");

                // The whole ordered list of control templates sits in one jsonb array. Adding or
                // removing one control rewrites the array, and no row-level constraint applies to
                // the items.
                b.Property<System.Collections.Immutable.ImmutableList<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloControlloTemplateMasterCheck>>("Controlli")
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

            // Maps TemplateModelliServizi to a table of the same name. It has a required IdCentro
            // uuid and an immutable list of service-model entries held in one jsonb array.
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

                b.Property<System.Collections.Immutable.ImmutableList<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloServizioTemplateModelliServizi>>("Modelli")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("TemplateModelliServizi");
            });

            // Maps UtenteApi to UtentiApi. It has login fields as text, an enabled flag, an
            // optional reset token and last-access time in jsonb, and optional centre and
            // ownership references in jsonb.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.UtenteApi", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<bool>("Abilitato")
                    .HasColumnType("boolean");

                b.Property<UserInfo>("CreatedBy")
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

                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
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

                b.Property<Maybe<Identity>>("IdCentro")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Identity>>("IdProprieta")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<string>("Password")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Password");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ResetPasswordToken>>("ResetPasswordToken")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<NodaTime.LocalDateTime>>("UltimoAccesso")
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

                // The unique index has no filter, so a second UtentiApi row with an existing
                // Username is rejected even when the first row has Deleted set to true. The
                // comparison follows PostgreSQL text equality, which is case-sensitive, so names
                // differing only in case can both be stored.
                b.HasIndex("Username")
                    .IsUnique();

                b.ToTable("UtentiApi");
            });

            // Maps Veicolo to Veicoli. It has required uuids for centre, customer and owner,
            // optional driver, manager and vehicle-detail documents in jsonb, and the same
            // external-code and version fields as Clienti.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<NodaTime.ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<Maybe<string>>("CrmVersion")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<Maybe<UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaPersona>>("Driver")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<string>>("ErpVersion")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaGestore>>("Gestore")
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

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.InformazioniVeicolo>>("Informazioni")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<UserInfo>("LastModifiedBy")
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

                // Targa gets a non-unique btree index, so two vehicles may share a plate in this
                // schema. IdCentro is not indexed here, whereas IdCliente and IdProprieta are.
                b.HasIndex("CodiceCrm")
                    .HasMethod("gin");

                b.HasIndex("CodiceErp")
                    .HasMethod("gin");

                b.HasIndex("IdCliente");

                b.HasIndex("IdProprieta");

                b.HasIndex("Targa");

                b.ToTable("Veicoli");
            });

            // Maps the MasterCheck child entity ControlloMasterCheck to ControlliMasterCheck. It
            // has no audit columns and no Version, so concurrent edits to one control are not
            // detected by a token on this row.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoControlloMasterCheck>>("Esito")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // MasterCheckId is a non-nullable Guid. The relationship below makes it required,
                // so a control cannot exist without its MasterCheck.
                b.Property<Guid>("MasterCheckId")
                    .HasColumnType("uuid");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("ModelloEsitoNegativo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloValoreControlloMasterCheck>>("ModelloValore")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<bool>("MostraNonVerificabile")
                    .HasColumnType("boolean");

                b.Property<bool>("MostraPulsantiSiNo")
                    .HasColumnType("boolean");

                b.Property<bool>("Obbligatorio")
                    .HasColumnType("boolean");

                // Ordine is a plain integer with no unique index, so two controls under one
                // MasterCheck may share the same position value.
                b.Property<int>("Ordine")
                    .HasColumnType("integer");

                b.Property<string>("Testo")
                    .IsRequired()
                    .HasMaxLength(250)
                    .HasColumnType("character varying(250)");

                // Tipo on a control is limited to two characters. The unbounded Tipo text on
                // ModelliControlloMasterCheck has no such limit.
                b.Property<string>("Tipo")
                    .IsRequired()
                    .HasMaxLength(2)
                    .HasColumnType("character varying(2)")
                    .HasColumnName("Tipo");

                b.HasKey("Id");

                b.HasIndex("MasterCheckId");

                b.ToTable("ControlliMasterCheck");

                // This comment on the table is the same marker that Up places on ProblemiRilevati.
                // All nine entity tables under Domain.Model.Entities carry it.
                b.HasComment("AutomaticEagerLoading");
            });

            // Maps the SchedaDiLavoro child Lavoro to Lavori. It has free-text category and
            // description, optional ERP data, optional assignments to an Addetto and a Ponte as
            // jsonb identities, and optional price and quantity.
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

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceArticolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("Commento")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<string>("Descrizione")
                    .IsRequired()
                    .HasMaxLength(100)
                    .HasColumnType("character varying(100)");

                b.Property<bool>("Eseguito")
                    .HasColumnType("boolean");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.FirmaAddetto>>("FirmaEsecuzione")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // The assigned worker and bay are optional identities in jsonb, not uuid foreign
                // keys. The database does not check them against Addetti or Ponti.
                b.Property<Maybe<Identity>>("IdAddettoAssegnato")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Identity>>("IdModelloLavoro")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Identity>>("IdPonteAssegnato")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Even an optional integer goes through jsonb here. A Maybe<int> cannot be an SQL
                // integer column without allowing NULL, and every column of this kind is NOT NULL.
                b.Property<Maybe<int>>("NumeroRigaErp")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Guid? makes SchedaDiLavoroId nullable, which leaves the relationship optional. A
                // Lavoro row may exist with no parent.
                b.Property<Guid?>("SchedaDiLavoroId")
                    .HasColumnType("uuid");

                b.HasKey("Id");

                // The GIN index allows containment lookups of works by article code inside the
                // jsonb document.
                b.HasIndex("CodiceArticolo")
                    .HasMethod("gin");

                b.HasIndex("SchedaDiLavoroId");

                b.ToTable("Lavori");

                b.HasComment("AutomaticEagerLoading");
            });

            // Maps LavoroAddizionale to LavoriAddizionali. It has the same shape as Lavoro, but
            // without the seasonal flag or ERP row number, and its description is capped at 50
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

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceArticolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("Commento")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<string>("Descrizione")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");

                b.Property<bool>("Eseguito")
                    .HasColumnType("boolean");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.FirmaAddetto>>("FirmaEsecuzione")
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

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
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

            // Maps LavoroAggiuntoDalTecnico to LavoriAggiuntiDalTecnico. It has no article code or
            // ERP category, so unlike the other two work tables it has no GIN index. Only
            // SchedaDiLavoroId is indexed.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAggiuntoDalTecnico", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<string>("Categoria")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Categoria");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("Commento")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<string>("Descrizione")
                    .IsRequired()
                    .HasMaxLength(100)
                    .HasColumnType("character varying(100)");

                b.Property<bool>("Eseguito")
                    .HasColumnType("boolean");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.FirmaAddetto>>("FirmaEsecuzione")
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

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Guid?>("SchedaDiLavoroId")
                    .HasColumnType("uuid");

                b.HasKey("Id");

                b.HasIndex("SchedaDiLavoroId");

                b.ToTable("LavoriAggiuntiDalTecnico");

                b.HasComment("AutomaticEagerLoading");
            });

            // Maps PneumaticoInDeposito to PneumaticiInDeposito. It has a required jsonb size,
            // optional jsonb model, position, rim type, location and wear, and a used flag.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInDeposito", b =>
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

                // IdMarca is a required uuid. The model declares no relationship to
                // MarchePneumatici, and NomeMarca is held alongside it in its own column.
                b.Property<Guid>("IdMarca")
                    .HasColumnType("uuid")
                    .HasColumnName("IdMarca");

                b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.MisuraPneumatico>("Misura")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<string>>("Modello")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<string>("NomeMarca")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.PosizionePneumatico>>("Posizione")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Guid?>("SchedaDiLavoroId")
                    .HasColumnType("uuid");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.TipoCerchioPneumatico>>("TipoCerchio")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<string>>("Ubicazione")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.UsuraPneumatico>>("Usura")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<bool>("Utilizzato")
                    .HasColumnType("boolean");

                b.HasKey("Id");

                b.HasIndex("SchedaDiLavoroId");

                b.ToTable("PneumaticiInDeposito");

                b.HasComment("AutomaticEagerLoading");
            });

            // Maps PneumaticoInUso to PneumaticiInUso. Here Posizione is required plain text,
            // while in storage it is an optional jsonb value object.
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

                // The link to a Lavoro is optional and stored as a jsonb identity. The tyres sold,
                // further down, instead use a required uuid for the same purpose.
                b.Property<Maybe<Identity>>("IdLavoro")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Guid>("IdMarca")
                    .HasColumnType("uuid")
                    .HasColumnName("IdMarca");

                b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.MisuraPneumatico>("Misura")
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

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.UsuraPneumatico>>("Usura")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.HasKey("Id");

                b.HasIndex("SchedaDiLavoroId");

                b.ToTable("PneumaticiInUso");

                b.HasComment("AutomaticEagerLoading");
            });

            // Maps PneumaticoSmontato to PneumaticiSmontati. It has the same columns as
            // PneumaticiInUso plus a required Destinazione text column.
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

                b.Property<Maybe<Identity>>("IdLavoro")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Guid>("IdMarca")
                    .HasColumnType("uuid")
                    .HasColumnName("IdMarca");

                b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.MisuraPneumatico>("Misura")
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

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.UsuraPneumatico>>("Usura")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.HasKey("Id");

                b.HasIndex("SchedaDiLavoroId");

                b.ToTable("PneumaticiSmontati");

                b.HasComment("AutomaticEagerLoading");
            });

            // Maps PneumaticoVenduto to PneumaticiVenduti. It has a mounted flag and no wear or
            // position columns.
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

                // IdLavoro is a non-nullable Guid, so every tyre sold must name a Lavoro. No
                // relationship checks that the Lavoro exists.
                b.Property<Guid>("IdLavoro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdLavoro");

                b.Property<Guid>("IdMarca")
                    .HasColumnType("uuid")
                    .HasColumnName("IdMarca");

                b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.MisuraPneumatico>("Misura")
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

            // Describes the table that Up creates, and it must match Up column for column. If it
            // differed, the recorded model and the real schema would disagree, and a later model
            // diff could produce changes that were never intended.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ProblemaRilevato", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<Maybe<string>>("DescrizionePosizioneControllo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // No HasColumnName is given, so EF uses the property name as the column name,
                // which yields the same column Up creates.
                b.Property<string>("DescrizioneTipologiaControllo")
                    .IsRequired()
                    .HasColumnType("text");

                b.Property<System.Collections.Immutable.ImmutableList<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.DescrizioneProblemaRilevato>>("DescrizioniProblemiRilevati")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Identity>>("IdControlloMasterCheck")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<string>("Risposta")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Risposta");

                // Guid? keeps the relationship optional. This matches the nullable uuid that Up
                // creates.
                b.Property<Guid?>("SchedaDiLavoroId")
                    .HasColumnType("uuid");

                b.Property<string>("TipoModelloControlloMasterCheck")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("TipoModelloControlloMasterCheck");

                b.HasKey("Id");

                b.HasIndex("SchedaDiLavoroId");

                b.ToTable("ProblemiRilevati");

                b.HasComment("AutomaticEagerLoading");
            });

            // ClienteView is mapped to a database view, not a table. EF migrations create no DDL
            // for entities mapped through ToView, so ViewClienti has to exist in the database by
            // other means before queries against it run.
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

                // The key on Id lets EF track and identify view rows. The view itself enforces no
                // uniqueness, so duplicate Ids coming from the view would break identity
                // resolution.
                b.ToView("ViewClienti");
            });

            // A read model over the works added by the technician. It exposes the assigned worker
            // and bay both as jsonb identities and as text columns AddettoAssegnato and
            // PonteAssegnato.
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

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("Commento")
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

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.HasKey("Id");

                b.ToView("ViewLavoriAggiuntiDalTecnico");
            });

            // A read model over Lavori with the same pairing of jsonb identity and text name for
            // the worker and the bay, plus the ERP-related columns.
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

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceArticolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("Commento")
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

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Quantita>>("Quantita")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.HasKey("Id");

                b.ToView("ViewLavori");
            });

            // A read model of control templates. It adds a TemplateId uuid to the template fields,
            // so one control can appear once per template that lists it.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.ModelloControlloTemplateMasterCheckView", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<string>("Codice")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Codice");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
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

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ModelloValoreControlloMasterCheck>>("Valore")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.HasKey("Id");

                b.ToView("ViewModelliControlloTemplateMasterCheck");
            });

            // A read model of service models. It carries IdTemplateModelliServizi and
            // IdCentroTemplateModelliServizi as plain uuids, next to the model's own optional
            // jsonb IdCentro.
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

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.HasKey("Id");

                b.ToView("ViewModelliServizi");
            });

            // A read model of SchedeDiLavoro that flattens appointment, customer, vehicle and work
            // details into columns. Some of its columns are nullable, unlike most columns in the
            // tables it reads.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.SchedaDiLavoroView", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.IspezioneVeicolo>>("AnalisiVeicolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Appuntamento>>("Appuntamento")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // The appointment date and time are nullable date and time columns. Here they are
                // not jsonb, so they can be compared and sorted in SQL directly, and NULL means
                // there is no appointment.
                b.Property<NodaTime.LocalDate?>("DataAppuntamento")
                    .HasColumnType("date");

                b.Property<Maybe<NodaTime.LocalDateTime>>("DataTermine")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<string>("DenominazioneCliente")
                    .IsRequired()
                    .HasColumnType("text");

                b.Property<string>("DescrizioneLavori")
                    .IsRequired()
                    .HasColumnType("text");

                b.Property<string>("DescrizioneVeicolo")
                    .IsRequired()
                    .HasColumnType("text");

                // The work descriptions come as a jsonb array, while DescrizioneLavori is a single
                // text column and NumeroLavori an integer count.
                b.Property<System.Collections.Generic.IEnumerable<string>>("DescrizioniLavori")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Assigned worker and bay are nullable uuids in this view, whereas the child
                // tables hold them as jsonb identities.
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

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.InformazioniVeicolo>>("InformazioniVeicolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Kilometri>>("KilometriAttuali")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Note>>("NoteCliente")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<int>("NumeroLavori")
                    .HasColumnType("integer");

                b.Property<NodaTime.LocalTime?>("OraAppuntamento")
                    .HasColumnType("time");

                b.Property<string>("Stato")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Stato");

                // Targa and TipoVeicolo are not marked required, so they are nullable text. This
                // allows rows where the SchedaDiLavoro has no vehicle.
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

            // A read model of Veicoli with customer, driver and manager names as required text.
            // Its TipoCliente keeps the three-character width.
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

            // The only required relationship in the model. Each control belongs to one MasterCheck
            // through MasterCheckId, and deleting the MasterCheck deletes its controls. The null
            // argument means ControlloMasterCheck has no navigation back to its parent, while
            // MasterCheck reaches its controls through Controlli.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
            {
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                    .WithMany("Controlli")
                    .HasForeignKey("MasterCheckId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });

            // Optional relationship on a nullable key, with cascading delete. Deleting a
            // SchedaDiLavoro removes its Lavori, while a Lavoro with a null key stays. The six
            // blocks after this one follow the same form for the other child collections.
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

            // The relationship that Up creates as
            // FK_ProblemiRilevati_SchedeDiLavoro_SchedaDiLavoroId. The Cascade setting here
            // matches the ReferentialAction.Cascade given there.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ProblemaRilevato", b =>
            {
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                    .WithMany("ProblemiRilevati")
                    .HasForeignKey("SchedaDiLavoroId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Declares Controlli as a navigation on MasterCheck, which completes the relationship
            // configured from the child side above.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
            {
                b.Navigation("Controlli");
            });

            // Lists all eight child collections of SchedaDiLavoro. Each must match a WithMany name
            // used in the relationship blocks above. ProblemiRilevati is the navigation that
            // matches the table this migration adds.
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
        }
    }
}
