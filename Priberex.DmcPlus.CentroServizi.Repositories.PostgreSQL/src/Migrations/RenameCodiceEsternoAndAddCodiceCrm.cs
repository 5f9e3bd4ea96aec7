/*
 * Changes the PostgreSQL schema so that vehicles, customers and work sheets each carry two
 * optional external codes stored as jsonb. Up renames the existing CodiceEsterno column of Veicoli
 * and Clienti to CodiceErp and keeps its data. It then adds four NOT NULL jsonb columns whose SQL
 * default fills the rows already there. Down drops exactly those four added columns and renames
 * the two columns back, so any CodiceCrm values, and the CodiceErp values of SchedeDiLavoro, are
 * lost on rollback. BuildTargetModel describes the whole entity model as it stands once Up has
 * run, and EF Core uses it as this migration's target model.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to CentroServiziDbContext, so it is only picked
    /// up for that context. The Migration attribute's id is the key EF Core sorts migrations by,
    /// and it is recorded in the migrations history table once Up succeeds. Changing the id makes a
    /// database that already ran this migration treat it as pending and try to apply it again,
    /// which would then fail on the rename.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20200908085639_y43")]
    public class RenameCodiceEsternoAndAddCodiceCrm : Migration
    {
        /// <summary>
        /// Runs the schema change. The two renames come before the four additions, but no operation
        /// here depends on another, because each one touches a different table and column pair.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Renaming keeps every stored value, where dropping and re-adding the column would
            // not. Each Veicoli row keeps its old external code under the name CodiceErp, which is
            // the column the Veicolo model's CodiceErp property maps to in BuildTargetModel below.
            migrationBuilder.RenameColumn(name: "CodiceEsterno", table: "Veicoli", newName: "CodiceErp");

            // Same rename for Clienti. The Lavori table also has a column named CodiceEsterno, and
            // this migration leaves it untouched; the Lavoro model below still maps it under that
            // name.
            migrationBuilder.RenameColumn(name: "CodiceEsterno", table: "Clienti", newName: "CodiceErp");

            // The generic argument only names the property's CLR type; the column type actually
            // created comes from the third argument, jsonb. AddColumn defaults nullable to false,
            // so the column is NOT NULL. The defaultValueSql is what lets such a column be added
            // to a table that already has rows. Each existing row gets the empty JSON object that
            // jsonb_build_object() returns when called with no arguments, and so does any later
            // insert that leaves the column out.
            migrationBuilder.AddColumn<Priberex.DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.CodiceEsterno>>(
                "CodiceCrm",
                "Veicoli",
                "jsonb",
                defaultValueSql: "jsonb_build_object()");

            // SchedeDiLavoro gets the same CRM code column as Veicoli, and its existing rows also
            // start at {}.
            migrationBuilder.AddColumn<Priberex.DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.CodiceEsterno>>(
                "CodiceCrm",
                "SchedeDiLavoro",
                "jsonb",
                defaultValueSql: "jsonb_build_object()");

            // Veicoli and Clienti get CodiceErp by a rename. SchedeDiLavoro gets it as a brand-new
            // column instead, so none of its rows carry an earlier external code. Each existing
            // work sheet starts at {}, whatever codes its vehicle or customer rows already hold.
            migrationBuilder.AddColumn<Priberex.DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.CodiceEsterno>>(
                "CodiceErp",
                "SchedeDiLavoro",
                "jsonb",
                defaultValueSql: "jsonb_build_object()");

            // This is the last of the four added columns. Clienti ends up with CodiceErp, which is
            // renamed and still holds its data, next to CodiceCrm, which is new and holds {} for
            // every row that existed before Up.
            migrationBuilder.AddColumn<Priberex.DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.CodiceEsterno>>(
                "CodiceCrm",
                "Clienti",
                "jsonb",
                defaultValueSql: "jsonb_build_object()");
        }

        /// <summary>
        /// Undoes Up, and only works against a schema that Up produced. PostgreSQL's DROP COLUMN
        /// and RENAME COLUMN raise an error when the named column is absent, so running Down on a
        /// database where Up never ran fails at its first step.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping throws away every CodiceCrm value written since Up ran, and no copy is kept
            // anywhere. If the migration is rolled back and then applied again, the column comes
            // back with {} in every row.
            migrationBuilder.DropColumn("CodiceCrm", "Veicoli");

            // With this drop and the next one, SchedeDiLavoro loses both columns that Up added and
            // returns to the shape it had before Up.
            migrationBuilder.DropColumn("CodiceCrm", "SchedeDiLavoro");

            // Dropping is right here only because SchedeDiLavoro's CodiceErp was added, not
            // renamed. Dropping the CodiceErp of Veicoli or Clienti instead would destroy external
            // codes that existed before the migration.
            migrationBuilder.DropColumn("CodiceErp", "SchedeDiLavoro");

            // Clienti's CodiceCrm is dropped before its CodiceErp is renamed back. The two steps
            // touch different columns, so their order is not what makes the rollback work.
            migrationBuilder.DropColumn("CodiceCrm", "Clienti");

            // Renaming back restores the old column name with all its contents, including any
            // values written to CodiceErp after Up ran. Those values carry over into
            // CodiceEsterno.
            migrationBuilder.RenameColumn(name: "CodiceErp", table: "Veicoli", newName: "CodiceEsterno");

            // Once this runs, a model that maps CodiceErp and CodiceCrm on Clienti, like the one
            // built below, no longer matches the table. Queries from that model would then fail on
            // the missing columns.
            migrationBuilder.RenameColumn(name: "CodiceErp", table: "Clienti", newName: "CodiceEsterno");
        }

        /// <summary>
        /// Describes the complete entity model after Up, covering every table and not only the
        /// changed ones. EF Core uses it as this migration's target model. It has to describe the
        /// schema that Up leaves behind, so editing Up without editing this method, or the reverse,
        /// makes the two disagree.
        /// </summary>
        protected override void BuildTargetModel(global::Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Each entity is named by its full type name as a string. This block and every other
            // entity under Aggregates share the same audit set: CreatedBy, CreationDate, Deleted,
            // DeletedBy, DeletedDate, LastModifiedBy, LastModifiedDate and Version. The two types
            // under Entities near the end have none of these.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
            {
                    // The key maps a Guid to a uuid column. No ValueGeneratedOnAdd is recorded for
                    // it, so EF Core does not generate the value on insert, and Id must be set
                    // before the row is saved.
                    b.Property<System.Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // IsRequired makes the column NOT NULL. Because the type is varchar(50),
                    // PostgreSQL rejects a Cognome longer than 50 characters with an error rather
                    // than truncating it. HasMaxLength(50) records the same limit on the model
                    // side.
                    b.Property<string>("Cognome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // UserInfo is stored whole as one jsonb document, not split into columns. This
                    // model therefore declares no index or constraint on its inner fields.
                    // IsRequired only keeps the column itself NOT NULL.
                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // A timestamp with time zone column stores an instant, so the zone of the
                    // ZonedDateTime is not kept in it. The property needs no IsRequired, because a
                    // value type can never be null.
                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    // DeletedBy is optional through its Maybe wrapper, yet the column is NOT NULL.
                    // An absent value is therefore stored as some JSON document and never as SQL
                    // NULL, so a query for absence has to test the JSON content instead of using
                    // IS NULL.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // CreationDate is a timestamp column, but DeletedDate is a Maybe of
                    // ZonedDateTime stored as jsonb. Timestamp comparisons and ordering in SQL do
                    // not apply to it directly.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // On this entity IdCentro is a required uuid. ModelloServizio,
                    // PacchettoServizi and TemplateMasterCheck instead map IdCentro as a jsonb
                    // Maybe of Identity. No foreign key to Centri is declared, so the database
                    // does not check that the Centro exists.
                    b.Property<System.Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // Ruolo and Stato are varchar(1), so each holds at most one character. Any
                    // value mapped to them must fit that width, or the insert or update fails.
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

                    // Version is a decimal stored in numeric(20,0), which holds up to 20 digits
                    // and no fraction. Because it is a concurrency token, EF Core adds its
                    // original value to the WHERE clause of every UPDATE and DELETE for the row.
                    // If another writer changed Version first, no row matches and SaveChanges
                    // throws DbUpdateConcurrencyException.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    // The primary key is Id alone, and no unique index is declared on this entity.
                    // The schema therefore allows two Addetti with the same Nome and Cognome.
                    b.HasKey("Id");

                    b.ToTable("Addetti");
            });

            // Centro follows the same audit layout as Addetto. Its own data is a code, a link to a
            // Proprieta and a Recapito document.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
            {
                    b.Property<System.Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // CodiceCentro is text with no length limit and no unique index in this model,
                    // so the database does not reject duplicate codes.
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

                    // IdProprieta links a Centro to a Proprieta only by value. No relationship or
                    // foreign key is declared for it, so deleting a Proprieta row leaves this
                    // value as it is.
                    b.Property<System.Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Recapito is a required value object held as a single jsonb document. Unlike
                    // most value-object columns here, it is not wrapped in Maybe.
                    b.Property<Domain.Model.ValueObjects.Recapito>("Recapito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Centri");
            });

            // Cliente holds the two external code columns this migration produces, next to two
            // optional anagrafica documents and a three-character Tipo.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
            {
                    b.Property<System.Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // AnagraficaB2B and AnagraficaB2C are two independent Maybe columns. The
                    // schema has no check tying them to each other or to Tipo, so any combination
                    // of present and absent values can be stored.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.AnagraficaClienteB2B>>("AnagraficaB2B")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.AnagraficaClienteB2C>>("AnagraficaB2C")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // CodiceCrm is the column Up adds, so rows created before the migration hold
                    // {}. CodiceErp below is the former CodiceEsterno, so those same rows keep the
                    // JSON that was stored there.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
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

                    b.Property<System.Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Tipo is varchar(3), so the stored code is at most three characters.
                    // Veicolo's TipoCliente uses the same width, but nothing in the schema keeps
                    // the two values in step.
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

            // ConfigurazioneCentro holds two day counts per Centro, alongside the shared audit
            // columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneCentro", b =>
            {
                    b.Property<System.Guid>("Id")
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

                    // IdCentro is a plain uuid with no unique index. The schema therefore allows
                    // several configuration rows for the same Centro.
                    b.Property<System.Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // NumeroGiorniFuturi and NumeroGiorniPassati are 32-bit integer columns with
                    // no check constraint, so the database accepts zero and negative values.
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

            // MarcaPneumatico has neither an IdCentro nor an IdProprieta column, so in this schema
            // its rows are not tied to any Centro.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MarcaPneumatico", b =>
            {
                    b.Property<System.Guid>("Id")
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

                    // Nome is limited to 50 characters and has no unique index, so two
                    // MarchePneumatici rows can share a name.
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

            // MasterCheck's list of controls is not a column of this table. Those controls are
            // rows of ControlliMasterCheck, linked back through MasterCheckId by the relationship
            // configured at the end of this method.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
            {
                    b.Property<System.Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // The in-use and the dismounted ControlloPneumatici are two separate required
                    // jsonb documents on the same row.
                    b.Property<Domain.Model.ValueObjects.ControlloPneumatici>("ControlloPneumaticiInUso")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Domain.Model.ValueObjects.ControlloPneumatici>("ControlloPneumaticiSmontati")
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

                    // IdSchedaDiLavoro is a plain uuid with no declared relationship to
                    // SchedeDiLavoro. Deleting a work sheet therefore does not remove its
                    // MasterCheck, whereas deleting a MasterCheck does remove its controls.
                    b.Property<System.Guid>("IdSchedaDiLavoro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdSchedaDiLavoro");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // This table name is singular, while most tables here are plural. Any
                    // hand-written SQL has to use the name exactly as it is mapped here.
                    b.ToTable("MasterCheck");
            });

            // ModelloControlloMasterCheck holds a control definition: a code, a name, a text, an
            // optional flag and the shapes of its positive and negative results.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b =>
            {
                    b.Property<System.Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // Codice is text with no length limit. Nome on this entity is capped at 50
                    // characters and Testo at 250.
                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

                    b.Property<bool>("ControlloOpzionale")
                        .HasColumnType("boolean");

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

                    // EsitoNegativo and EsitoPositivo are each stored as a jsonb document.
                    // ControlloMasterCheck has its own columns of these same two types, so its
                    // rows carry their own copies instead of pointing at this row.
                    b.Property<Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>("EsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Domain.Model.ValueObjects.ModelloValoreControlloMasterCheck>("EsitoPositivo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // Here Stato is unbounded text, while Addetto and Ponte limit their Stato to
                    // one character. The same property name does not mean the same column width
                    // across tables.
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

            // ModelloServizio is a service definition with a code, a name, a description and a
            // unit price, and it may be tied to a Centro.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloServizio", b =>
            {
                    b.Property<System.Guid>("Id")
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
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    // IdCentro here is an optional Identity stored in jsonb, not a uuid column, so
                    // a row can exist without any Centro. Filtering this table by Centro means
                    // reading inside the JSON rather than comparing uuids.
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
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // PrezzoUnitario is numeric with no precision or scale given. PostgreSQL
                    // therefore keeps the decimal exactly as written and does not round it to a
                    // fixed number of places.
                    b.Property<decimal>("PrezzoUnitario")
                        .HasColumnType("numeric")
                        .HasColumnName("PrezzoUnitario");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliServizio");
            });

            // PacchettoServizi groups services under a code and a name, and may be tied to a
            // Centro.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.PacchettoServizi", b =>
            {
                    b.Property<System.Guid>("Id")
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
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    // IdCentro is optional here too, stored as a jsonb Maybe of Identity like the
                    // one on ModelloServizio.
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
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // Servizi is a collection of Identity values held in a single jsonb document.
                    // No foreign key covers its entries, so the database does not check them
                    // against any table, and it leaves them unchanged when a referenced row is
                    // deleted.
                    b.Property<System.Collections.Generic.IReadOnlyCollection<Priberex.DddInfrastructure.Core.Identity>>("Servizi")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("PacchettiServizi");
            });

            // Ponte belongs to a Centro through a required uuid and has a name and a one-character
            // Stato.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Ponte", b =>
            {
                    b.Property<System.Guid>("Id")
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

                    b.Property<System.Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // Stato is limited to one character, the same width as Addetto's Stato.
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

            // Proprieta is the only aggregate whose entity name and table name are the same word.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta", b =>
            {
                    b.Property<System.Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // CodiceProprieta, PartitaIva and RagioneSociale are required text columns of
                    // unlimited length. None of them has a unique index in this model, so
                    // duplicates are not rejected.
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

            // SchedaDiLavoro is the principal of the Lavori relationship declared at the end of
            // this method. Both of its external code columns come from this migration.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
            {
                    b.Property<System.Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // Appuntamento, Commento and InformazioniVeicolo are optional value objects.
                    // Each is stored as a NOT NULL jsonb document.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.Appuntamento>>("Appuntamento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // CodiceCrm and CodiceErp were both added by Up as new columns. Work sheets
                    // that existed before the migration therefore start with {} in each of them.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.Note>>("Commento")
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

                    // IdCentro and IdCliente are required uuids, while IdVeicolo below is an
                    // optional Identity in jsonb. A work sheet can be stored without a vehicle,
                    // but every row has a uuid for both IdCentro and IdCliente.
                    b.Property<System.Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<System.Guid>("IdCliente")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCliente");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.IspezioneVeicolo>>("InformazioniVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // Because of the cascade declared at the end, deleting a row from
                    // SchedeDiLavoro also deletes its Lavori rows in the database.
                    b.ToTable("SchedeDiLavoro");
            });

            // TemplateMasterCheck keeps its controls inside its own row. MasterCheck, by contrast,
            // spreads its controls over a child table.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
            {
                    b.Property<System.Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Codice");

                    // Controlli is a jsonb list of ModelloControlloTemplateMasterCheck values
                    // embedded in the row. Changing one control means rewriting the whole
                    // document, and no foreign key checks what the entries point to.
                    b.Property<System.Collections.Generic.IReadOnlyCollection<Domain.Model.ValueObjects.ModelloControlloTemplateMasterCheck>>("Controlli")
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

                    // IdCentro is optional and stored as jsonb, so a template can exist without
                    // any Centro.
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
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // Stato is unbounded text, the same as on ModelloControlloMasterCheck.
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

            // TemplateModelliServizi links a Centro to an embedded list of service entries.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateModelliServizi", b =>
            {
                    b.Property<System.Guid>("Id")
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

                    // Here IdCentro is a required uuid, unlike the optional jsonb IdCentro of
                    // TemplateMasterCheck.
                    b.Property<System.Guid>("IdCentro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCentro");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // ModelliServizi is stored whole as one jsonb document. Its entries are not
                    // rows, and the database does not check them against ModelliServizio.
                    b.Property<System.Collections.Generic.IReadOnlyCollection<Domain.Model.ValueObjects.ModelloServizioTemplateModelliServizi>>("ModelliServizi")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("TemplateModelliServizi");
            });

            // Veicolo holds the renamed CodiceErp column and the new CodiceCrm column, plus
            // optional Driver and Gestore documents.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
            {
                    b.Property<System.Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // CodiceCrm was added by Up, so vehicles created before the migration hold {}.
                    // CodiceErp below keeps the value these rows had under CodiceEsterno.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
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

                    // Driver and Gestore are optional and stored as NOT NULL jsonb documents. An
                    // absent one is written as JSON, never as SQL NULL.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.AnagraficaPersona>>("Driver")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.AnagraficaGestore>>("Gestore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdCliente and IdProprieta are required uuids with no declared foreign key.
                    // The database does not check that the Cliente or Proprieta exists, and it
                    // does not react when either one is deleted.
                    b.Property<System.Guid>("IdCliente")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCliente");

                    b.Property<System.Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Targa is required text with no unique index, so the same Targa can appear on
                    // more than one row.
                    b.Property<string>("Targa")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Targa");

                    // TipoCliente is varchar(3), the same width as Clienti.Tipo. The schema does
                    // not keep the two values in step.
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

            // ControlloMasterCheck is a child row of MasterCheck. It has no audit columns and no
            // Version token of its own, so EF Core runs no concurrency check against this table's
            // rows.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
            {
                    b.Property<System.Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // Esito is optional, and like the other Maybe columns it is still NOT NULL in
                    // the table.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.EsitoControlloMasterCheck>>("Esito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // MasterCheckId is the foreign key column for the relationship declared at the
                    // end of this method. HasIndex below gives it an index, so finding, loading or
                    // cascading the controls of one MasterCheck does not need a full scan.
                    b.Property<System.Guid>("MasterCheckId")
                        .HasColumnType("uuid");

                    // The two result models are copied into each control row as jsonb. Editing a
                    // ModelloControlloMasterCheck afterwards does not change the rows already
                    // stored here.
                    b.Property<Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>("ModelloEsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Domain.Model.ValueObjects.ModelloValoreControlloMasterCheck>("ModelloEsitoPositivo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<bool>("Opzionale")
                        .HasColumnType("boolean");

                    b.HasKey("Id");

                    b.HasIndex("MasterCheckId");

                    b.ToTable("ControlliMasterCheck");
            });

            // Lavoro is a child row of SchedaDiLavoro, with its own price, quantity and optional
            // references.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
            {
                    b.Property<System.Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    // Lavoro keeps a column named CodiceEsterno, because this migration renames
                    // that column only on Veicoli and Clienti.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceEsterno")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdAddettoAssegnato and IdModelloServizio are optional Identity values stored
                    // in jsonb. No foreign key checks either of them.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.Identity>>("IdModelloServizio")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // Origine and Tipo are required text columns with no length limit. On this
                    // entity both are mapped to columns of the same name.
                    b.Property<string>("Origine")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Origine");

                    // PrezzoUnitario and Quantita are numeric with no scale, so both are stored
                    // without rounding. This table maps no column for a total.
                    b.Property<decimal>("PrezzoUnitario")
                        .HasColumnType("numeric")
                        .HasColumnName("PrezzoUnitario");

                    b.Property<decimal>("Quantita")
                        .HasColumnType("numeric")
                        .HasColumnName("Quantita");

                    // SchedaDiLavoroId is the foreign key to SchedeDiLavoro, and the index
                    // declared just below covers it.
                    b.Property<System.Guid>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Tipo");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("Lavori");
            });

            // This second block for the same entity adds to the configuration above instead of
            // replacing it. It declares that each ControlloMasterCheck belongs to exactly one
            // MasterCheck.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
            {
                    // The null argument means the control has no navigation back to its
                    // MasterCheck, which reaches its controls through Controlli. IsRequired keeps
                    // MasterCheckId NOT NULL, so a control cannot exist without a MasterCheck. The
                    // cascade makes the database delete the controls when their MasterCheck row is
                    // deleted; an update to that row leaves them in place.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                        .WithMany("Controlli")
                        .HasForeignKey("MasterCheckId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
            });

            // Lavoro gets the same kind of required, cascading link to its SchedaDiLavoro.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
            {
                    // The SchedaDiLavoro reaches its Lavori through the Lavori navigation.
                    // Deleting a SchedeDiLavoro row makes the database delete its Lavori rows, and
                    // IsRequired keeps SchedaDiLavoroId NOT NULL.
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
