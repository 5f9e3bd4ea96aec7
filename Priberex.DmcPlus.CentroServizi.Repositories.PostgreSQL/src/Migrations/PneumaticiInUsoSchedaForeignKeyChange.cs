/*
 * Changes what the database does when a SchedeDiLavoro row is deleted while PneumaticiInUso rows
 * still point at it. Up replaces the foreign key on PneumaticiInUso.SchedaDiLavoroId with one that
 * restricts the delete, and Down restores the cascading version. Both directions drop the
 * constraint first and then recreate it under the same name, because the two versions cannot
 * coexist. BuildTargetModel issues no SQL: it rebuilds, as metadata, the whole EF Core model as it
 * stands once Up has run, covering tables, jsonb columns, indexes, view mappings and
 * relationships. In that model the PneumaticoInUso relationship is ClientCascade, which is the
 * model-side counterpart of the restricting database key.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using NodaTime;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to CentroServiziDbContext, so the tooling and
    /// the runtime migrator consider it only for that context. The Migration attribute supplies its
    /// id. EF Core applies pending migrations in id order and records the id in the migrations
    /// history table once Up has succeeded, which is how a later run knows to skip it.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20201217143831_y83")]
    public class PneumaticiInUsoSchedaForeignKeyChange : Migration
    {
        /// <summary>
        /// Switches the tire link's delete rule from cascade to restrict. Afterwards, a DELETE on a
        /// SchedeDiLavoro row that still has PneumaticiInUso rows referencing it fails with a
        /// foreign-key violation instead of removing them. EF Core can still remove the tires
        /// first, because the model marks the relationship ClientCascade, but only for rows it is
        /// tracking. Example: a scheda with four tire rows, all four loaded, is deleted by
        /// SaveChanges as four tire deletes followed by the scheda delete. If only three were
        /// loaded, the fourth row makes the scheda delete fail.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // PostgreSQL's ALTER CONSTRAINT can change a foreign key's deferrability but not its
            // ON DELETE action, so the constraint has to be dropped and rebuilt. The drop must
            // come first because AddForeignKey below reuses exactly this name, and creating it
            // while the old constraint exists would fail as a duplicate. EF Core runs a
            // migration's operations inside a transaction on this provider, so a failing add also
            // rolls back the drop.
            migrationBuilder.DropForeignKey(
                name: "FK_PneumaticiInUso_SchedeDiLavoro_SchedaDiLavoroId",
                table: "PneumaticiInUso");

            // Recreates the key on the same column and target, PneumaticiInUso.SchedaDiLavoroId to
            // SchedeDiLavoro.Id, and changes only the delete action to Restrict. Rows whose
            // SchedaDiLavoroId is NULL are not checked at all, since the column is a nullable
            // uuid. Every non-null value must match an existing SchedeDiLavoro.Id when PostgreSQL
            // validates the table during the add; the dropped constraint enforced the same rule,
            // so existing rows already comply.
            migrationBuilder.AddForeignKey(
                name: "FK_PneumaticiInUso_SchedeDiLavoro_SchedaDiLavoroId",
                table: "PneumaticiInUso",
                column: "SchedaDiLavoroId",
                principalTable: "SchedeDiLavoro",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <summary>
        /// Reverses Up by rebuilding the same constraint with ON DELETE CASCADE, so the database
        /// again removes a scheda's PneumaticiInUso rows by itself, whether or not EF Core loaded
        /// them. Example: with cascade restored, deleting a scheda that has four tire rows removes
        /// all four within the same statement, and no foreign-key error can arise from untracked
        /// children.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Uses the same drop-before-add order as Up, for the same reason: the cascading
            // constraint takes the name that the restricting one currently holds.
            migrationBuilder.DropForeignKey(
                name: "FK_PneumaticiInUso_SchedeDiLavoro_SchedaDiLavoroId",
                table: "PneumaticiInUso");

            // The arguments mirror the AddForeignKey in Up except for onDelete. After Down, the
            // constraint name, column, principal table and principal column are unchanged and only
            // the delete action differs.
            migrationBuilder.AddForeignKey(
                name: "FK_PneumaticiInUso_SchedeDiLavoro_SchedaDiLavoroId",
                table: "PneumaticiInUso",
                column: "SchedaDiLavoroId",
                principalTable: "SchedeDiLavoro",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        /// <summary>
        /// Describes, as metadata only, the full model expected after Up. Each entity is first
        /// declared with its properties, key, indexes and table or view. Relationships and
        /// navigations come later, in further Entity calls on the same type names, which EF Core
        /// merges into the earlier configuration instead of replacing it. Editing this method
        /// changes no database object; only Up and Down emit SQL.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // MaxIdentifierLength 63 records PostgreSQL's 63-byte identifier limit, and EF Core
            // shortens any generated constraint or index name longer than that. The key name used
            // in Up and Down, FK_PneumaticiInUso_SchedeDiLavoro_SchedaDiLavoroId, is 50 ASCII
            // characters and fits unchanged. The identity-by-default strategy applies only to
            // integer keys; every key in this model is a uuid, so it produces no identity column
            // here.
            modelBuilder
                .HasAnnotation("Relational:MaxIdentifierLength", 63)
                .HasAnnotation("ProductVersion", "5.0.0")
                .UseIdentityByDefaultColumns();

            // Addetto maps to table Addetti. Like every aggregate in this model, it carries the
            // same audit block: CreatedBy and LastModifiedBy as required jsonb, CreationDate and
            // LastModifiedDate as timestamptz, a Deleted flag, DeletedBy and DeletedDate as jsonb
            // Maybe values, and a Version concurrency token. The comments on this first block
            // apply to the same columns on the other aggregates.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
            {
                // Id is the uuid primary key. The model gives it no database default, so the key
                // value is produced on the client side before the insert is sent.
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // Cognome is required and capped at 50 characters by character varying(50).
                // PostgreSQL rejects a 51-character value on insert with a value-too-long error
                // instead of truncating it.
                b.Property<string>("Cognome")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");

                // The creating user is kept as one whole object in a single jsonb column. Required
                // means NOT NULL, so every insert must supply it, and filtering rows by creator
                // needs JSON operators in SQL instead of a plain column comparison.
                b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // ZonedDateTime is stored in timestamp with time zone, which PostgreSQL keeps as
                // an absolute instant without the original zone. A value written as 10:00 at
                // offset +01:00 is stored only as the instant 09:00 UTC, and the +01:00 is not
                // retained.
                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                // Deleted is a plain boolean stored beside DeletedBy and DeletedDate. Nothing in
                // this model ties the three together, so keeping them consistent is up to the code
                // that writes them, for example setting the flag to true only when both Maybe
                // columns hold a value.
                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                // A Maybe property is still marked required, so the column is NOT NULL even when
                // there is no deleter. The absent case must be written as a JSON value rather than
                // as SQL NULL, and a query for undeleted rows cannot rely on IS NULL against this
                // column.
                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Unlike CreationDate and LastModifiedDate, the deletion time lives inside jsonb
                // rather than in a timestamptz column. Range filters on it need the value
                // extracted from the JSON first, and the timestamp comparison and indexing that
                // the other two dates get do not apply to it.
                b.Property<DddInfrastructure.Core.Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // IdCentro is a bare uuid with neither a foreign key nor an index on Addetti. The
                // database does not check that it names an existing Centri row, and a lookup of
                // Addetti by centre has no index to use.
                b.Property<Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");

                b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<string>("Nome")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");

                // Ruolo, like Stato below, accepts at most one character. A longer string mapped
                // into either column makes the insert or update fail with a value-too-long error.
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

                // Version is a concurrency token: EF Core adds its original value to the WHERE
                // clause of each UPDATE and DELETE on the row and throws
                // DbUpdateConcurrencyException when zero rows match. numeric(20,0) holds whole
                // numbers of up to 20 digits, which covers 18446744073709551615, the largest
                // unsigned 64-bit value.
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                // The only key is Id, and Addetti has no other index. Duplicate Nome or Cognome
                // pairs are therefore accepted by the database.
                b.HasKey("Id");

                b.ToTable("Addetti");
            });

            // Centro maps to Centri. Besides the shared audit block, it holds a required
            // CodiceCentro text, a uuid IdProprieta, and NomeErp and Recapito as jsonb.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<string>("CodiceCentro")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("CodiceCentro");

                b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Guid>("IdProprieta")
                    .HasColumnType("uuid")
                    .HasColumnName("IdProprieta");

                b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // Even an optional plain string such as NomeErp is stored as a jsonb Maybe rather
                // than as a nullable text column. Comparing it to a literal string therefore needs
                // a JSON operator or an extraction first.
                b.Property<DddInfrastructure.Core.Maybe<string>>("NomeErp")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Domain.Model.ValueObjects.Recapito>("Recapito")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // The token is not generated by the database: this model declares neither a row
                // version nor value generation for it. Detection works only if the writing code
                // changes Version before each save; otherwise two writers holding the same value
                // both match the WHERE clause in turn.
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                // Both indexes are ordinary B-tree indexes without IsUnique. Equality or range
                // filters on CodiceCentro or IdProprieta can use them, but two Centri rows may
                // share a CodiceCentro.
                b.HasIndex("CodiceCentro");

                b.HasIndex("IdProprieta");

                b.ToTable("Centri");
            });

            // Cliente maps to Clienti. The B2B and B2C registry data sit in two separate Maybe
            // jsonb columns beside a Tipo of at most 3 characters. The model itself does not
            // require that exactly one of the two holds a value.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.InformativaPrivacy>>("AccettazionePrivacy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.AnagraficaClienteB2B>>("AnagraficaB2B")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.AnagraficaClienteB2C>>("AnagraficaB2C")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<DddInfrastructure.Core.Maybe<string>>("CrmVersion")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<string>>("ErpVersion")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");

                b.Property<Guid>("IdProprieta")
                    .HasColumnType("uuid")
                    .HasColumnName("IdProprieta");

                b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // Tipo accepts up to 3 characters. TipoCliente on SchedeDiLavoro and Veicoli, Tipo
                // in ViewClienti and TipoCliente in the two other views use the same length, so
                // any value stored here also fits those columns.
                b.Property<string>("Tipo")
                    .IsRequired()
                    .HasMaxLength(3)
                    .HasColumnType("character varying(3)")
                    .HasColumnName("Tipo");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                // HasMethod("gin") builds a GIN index over the jsonb column. It serves containment
                // and key-existence operators such as @> and ?, but a query that extracts a field
                // with ->> and compares it as text does not use it. The same kind of index appears
                // on the other jsonb code columns below.
                b.HasIndex("CodiceCrm")
                    .HasMethod("gin");

                b.HasIndex("CodiceErp")
                    .HasMethod("gin");

                // IdProprieta gets a plain non-unique index here, while IdCentro on Clienti has
                // none. Filtering clients by centre therefore has no index to use.
                b.HasIndex("IdProprieta");

                b.ToTable("Clienti");
            });

            // ConfigurazioneCentro maps to ConfigurazioniCentro, with IdCentro as a plain uuid
            // that has neither an index nor a unique constraint. The database therefore accepts
            // several configuration rows for one centre, and choosing among them falls to the
            // reading code.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneCentro", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");

                b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // NumeroGiorniFuturi and NumeroGiorniPassati are 32-bit integer columns with no
                // check constraint. The database accepts any value from -2147483648 to 2147483647,
                // negatives included.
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

            // ConfigurazioneSistema maps to ConfigurazioniSistema.
            // IdTemplateMasterCheckPredefinito is a bare uuid with no foreign key to
            // TemplateMasterCheck, so the database does not verify that the referenced template
            // exists.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneSistema", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Guid>("IdTemplateMasterCheckPredefinito")
                    .HasColumnType("uuid")
                    .HasColumnName("IdTemplateMasterCheckPredefinito");

                b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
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

            // MarcaPneumatico maps to MarchePneumatici with a Nome of up to 50 characters.
            // NomeMarca on PneumaticiInUso, PneumaticiSmontati and PneumaticiVenduti uses the same
            // 50-character cap, so a brand name that fits here also fits there.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MarcaPneumatico", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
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

            // MasterCheck maps to the table MasterCheck and is the parent of ControlliMasterCheck
            // through the relationship configured near the end. Its three Controllo columns are
            // required jsonb value objects. IdSchedaDiLavoro is a bare uuid with no foreign key or
            // index.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<bool>("ChilometriValidati")
                    .HasColumnType("boolean");

                b.Property<Domain.Model.ValueObjects.ControlloFreni>("ControlloFreni")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Domain.Model.ValueObjects.ControlloLampade>("ControlloLampade")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Domain.Model.ValueObjects.ControlloPneumatici>("ControlloPneumatici")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Guid>("IdSchedaDiLavoro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdSchedaDiLavoro");

                b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // Validato and ValidatoConErrori are independent boolean columns. No constraint
                // forbids both being true at once, so any rule linking them is enforced only in
                // code.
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

            // ModelloControlloMasterCheck maps to ModelliControlloMasterCheck. Unlike the uuid
            // IdCentro on Addetti or Ponti, its IdCentro is a Maybe of Identity inside jsonb.
            // Joining it to a uuid column needs the identifier extracted from the JSON first.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b =>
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

                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdCentro")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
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

                b.Property<string>("Stato")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Stato");

                // Testo is capped at 250 characters. The same cap is used for Testo on
                // ControlliMasterCheck and in ViewModelliControlloTemplateMasterCheck, so text
                // taken from this model fits those columns.
                b.Property<string>("Testo")
                    .IsRequired()
                    .HasMaxLength(250)
                    .HasColumnType("character varying(250)");

                b.Property<string>("Tipo")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Tipo");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.ModelloValoreControlloMasterCheck>>("Valore")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("ModelliControlloMasterCheck");
            });

            // ModelloServizio maps to ModelliServizio. Like PacchettoServizi and
            // TemplateMasterCheck, it keeps IdCentro as a jsonb Maybe rather than a uuid.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloServizio", b =>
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

                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<ZonedDateTime>>("DeletedDate")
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

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<string>("Nome")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");

                // PrezzoUnitario is numeric with no precision or scale, so PostgreSQL keeps the
                // decimal exactly as sent: 12.345 stays 12.345 and is not rounded to two places.
                // On Lavori, by contrast, PrezzoUnitario is an Importo inside jsonb.
                b.Property<decimal>("PrezzoUnitario")
                    .HasColumnType("numeric")
                    .HasColumnName("PrezzoUnitario");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("ModelliServizio");
            });

            // PacchettoServizi maps to PacchettiServizi. Its Servizi collection of identities is
            // stored as a single required jsonb value, so adding or removing one service rewrites
            // the whole column. No foreign key checks the listed identities, and an empty
            // collection is still a non-null value.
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

                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<ZonedDateTime>>("DeletedDate")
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

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<string>("Nome")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");

                b.Property<IReadOnlyCollection<DddInfrastructure.Core.Identity>>("Servizi")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("PacchettiServizi");
            });

            // Ponte maps to Ponti, with a 50-character Nome, a one-character Stato and an
            // unindexed uuid IdCentro.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Ponte", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");

                b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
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

            // Proprieta maps to Proprieta. PartitaIva and RagioneSociale are required unbounded
            // text columns without any index, so the database accepts two rows with the same
            // PartitaIva.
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

                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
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

            // SchedaDiLavoro maps to SchedeDiLavoro and is the principal for five child tables
            // wired up near the end: Lavori, LavoriAddizionali, PneumaticiInUso,
            // PneumaticiSmontati and PneumaticiVenduti. IdCentro, IdCliente and
            // IdTemplateMasterCheck are non-nullable uuids, so they always hold a value. IdVeicolo
            // is a jsonb Maybe, so a scheda row can exist without a vehicle.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.Appuntamento>>("Appuntamento")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<DddInfrastructure.Core.Maybe<string>>("CrmVersion")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // A YearMonth carries only a year and a month, with no day. Anything needing an
                // exact day has to pick one when reading it, because the stored JSON holds none.
                b.Property<DddInfrastructure.Core.Maybe<YearMonth>>("DataProssimaRevisione")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // LocalDateTime carries no zone or offset, unlike CreationDate. The same
                // wall-clock value means different instants in different zones, and nothing in
                // this column records which one was meant.
                b.Property<DddInfrastructure.Core.Maybe<LocalDateTime>>("DataTermine")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<string>>("ErpVersion")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // IdCentro and IdCliente are plain uuids with indexes declared below but no
                // foreign keys. Deleting a Centri or Clienti row therefore does not touch or block
                // the schede that name it.
                b.Property<Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");

                b.Property<Guid>("IdCliente")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCliente");

                b.Property<Guid>("IdTemplateMasterCheck")
                    .HasColumnType("uuid")
                    .HasColumnName("IdTemplateMasterCheck");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdVeicolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.IspezioneVeicolo>>("IspezioneVeicolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.Kilometri>>("KilometriAttuali")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.Note>>("NoteCliente")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.Note>>("NoteInterne")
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

                b.HasIndex("CodiceCrm")
                    .HasMethod("gin");

                b.HasIndex("CodiceErp")
                    .HasMethod("gin");

                // IdCentro and IdCliente get ordinary indexes, which lookups of all schede for one
                // centre or one client can use. IdTemplateMasterCheck has no index.
                b.HasIndex("IdCentro");

                b.HasIndex("IdCliente");

                b.ToTable("SchedeDiLavoro");
            });

            // TemplateMasterCheck maps to a table of the same name. Its Controlli list is one
            // jsonb value rather than a separate table, so changing one entry means writing the
            // whole list back, and the list keeps its order only as far as the stored JSON does.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<string>("Codice")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Codice");

                b.Property<ImmutableList<Domain.Model.ValueObjects.ModelloControlloTemplateMasterCheck>>("Controlli")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdCentro")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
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

            // TemplateModelliServizi maps to a table of the same name and stores its Modelli
            // collection as one jsonb value. Here IdCentro is a required uuid, unlike the jsonb
            // Maybe used on the other template tables.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateModelliServizi", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");

                b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<IReadOnlyCollection<Domain.Model.ValueObjects.ModelloServizioTemplateModelliServizi>>("Modelli")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("TemplateModelliServizi");
            });

            // UtenteApi maps to UtentiApi, where IdCentro and IdProprieta are both jsonb Maybe
            // values. Either can be absent without the database objecting.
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

                b.Property<ZonedDateTime>("CreationDate")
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

                b.Property<DddInfrastructure.Core.Maybe<ZonedDateTime>>("DeletedDate")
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

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdCentro")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdProprieta")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<string>("Password")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Password");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.ResetPasswordToken>>("ResetPasswordToken")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<LocalDateTime>>("UltimoAccesso")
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

                // This is the only unique index in the model. Inserting a user, or renaming one,
                // to a Username already present fails with a unique violation. Under PostgreSQL's
                // default deterministic collations, names that differ only in letter case count as
                // different.
                b.HasIndex("Username")
                    .IsUnique();

                b.ToTable("UtentiApi");
            });

            // Veicolo maps to Veicoli. It has plain indexes on IdCliente, IdProprieta and Targa
            // and GIN indexes on its two code columns. The Targa index is not unique, so the same
            // plate can appear on several rows, and IdCentro has no index.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceCrm")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.UserInfo>("CreatedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<DddInfrastructure.Core.Maybe<string>>("CrmVersion")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.UserInfo>>("DeletedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<ZonedDateTime>>("DeletedDate")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Driver and Gestore are optional jsonb registry objects. The database does not
                // require either one, regardless of TipoCliente.
                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.AnagraficaPersona>>("Driver")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<string>>("ErpVersion")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.AnagraficaGestore>>("Gestore")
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

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.InformazioniVeicolo>>("Informazioni")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<ZonedDateTime>("LastModifiedDate")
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

            // ControlloMasterCheck is a child entity with no audit columns and no Version token of
            // its own. MasterCheckId is a non-nullable uuid, which matches the required
            // relationship declared near the end.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.EsitoControlloMasterCheck>>("Esito")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Guid>("MasterCheckId")
                    .HasColumnType("uuid");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("ModelloEsitoNegativo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.ModelloValoreControlloMasterCheck>>("ModelloValore")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<bool>("MostraNonVerificabile")
                    .HasColumnType("boolean");

                b.Property<bool>("MostraPulsantiSiNo")
                    .HasColumnType("boolean");

                b.Property<bool>("Obbligatorio")
                    .HasColumnType("boolean");

                // Ordine is a 32-bit integer with no unique constraint alongside MasterCheckId.
                // Two controls of one MasterCheck may share an Ordine value, and sorting ties then
                // have no defined order.
                b.Property<int>("Ordine")
                    .HasColumnType("integer");

                b.Property<string>("Testo")
                    .IsRequired()
                    .HasMaxLength(250)
                    .HasColumnType("character varying(250)");

                // Tipo on this table accepts at most two characters, while Tipo on
                // ModelliControlloMasterCheck is unbounded text. Each value written here must fit
                // the two-character column.
                b.Property<string>("Tipo")
                    .IsRequired()
                    .HasMaxLength(2)
                    .HasColumnType("character varying(2)")
                    .HasColumnName("Tipo");

                b.HasKey("Id");

                b.HasIndex("MasterCheckId");

                b.ToTable("ControlliMasterCheck");

                // HasComment stores this string as a PostgreSQL table comment. In the model it is
                // only an annotation and sets up no loading by itself. Each of the six types in
                // the Entities namespace carries the same comment.
                b.HasComment("AutomaticEagerLoading");
            });

            // Lavoro maps to Lavori and attaches to a scheda through the nullable
            // SchedaDiLavoroId. A NULL there leaves the row tied to no scheda, and no scheda
            // delete ever reaches it.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<string>("Categoria")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Categoria");

                b.Property<DddInfrastructure.Core.Maybe<string>>("CategoriaErp")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceArticolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.Note>>("Commento")
                    .IsRequired()
                    .HasColumnType("jsonb");

                // Descrizione is capped at 100 characters here and at 50 on LavoriAddizionali. A
                // description moved from a Lavoro to a LavoroAddizionale can exceed the smaller
                // limit and fail on write.
                b.Property<string>("Descrizione")
                    .IsRequired()
                    .HasMaxLength(100)
                    .HasColumnType("character varying(100)");

                // The assigned Addetto and Ponte are stored as jsonb identities, so the database
                // enforces no link to Addetti or Ponti. Deleting an assigned Addetto leaves these
                // rows unchanged.
                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdModelloLavoro")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdPonteAssegnato")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<int>>("NumeroRigaErp")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.Quantita>>("Quantita")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Guid?>("SchedaDiLavoroId")
                    .HasColumnType("uuid");

                b.HasKey("Id");

                b.HasIndex("CodiceArticolo")
                    .HasMethod("gin");

                // The index on SchedaDiLavoroId lets loading a scheda's Lavori, and the database's
                // cascade on scheda delete, find the child rows without scanning the whole table.
                b.HasIndex("SchedaDiLavoroId");

                b.ToTable("Lavori");

                b.HasComment("AutomaticEagerLoading");
            });

            // LavoroAddizionale maps to LavoriAddizionali and has the same shape as Lavoro, but
            // without NumeroRigaErp and with a 50-character Descrizione.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAddizionale", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<string>("Categoria")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Categoria");

                b.Property<DddInfrastructure.Core.Maybe<string>>("CategoriaErp")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceArticolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.Note>>("Commento")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<string>("Descrizione")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdAddettoAssegnato")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdModelloLavoro")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdPonteAssegnato")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.Quantita>>("Quantita")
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

            // PneumaticoInUso maps to PneumaticiInUso, the table whose foreign key Up and Down
            // rebuild. Its nullable SchedaDiLavoroId is the column that constraint covers. The
            // index declared below is what the restrict check on scheda delete and the loading of
            // a scheda's tires use to find matching rows.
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

                // IdMarca is a uuid with no foreign key to MarchePneumatici, and NomeMarca is held
                // alongside it. The stored brand name stays as written even if the
                // MarchePneumatici row is renamed or deleted.
                b.Property<Guid>("IdMarca")
                    .HasColumnType("uuid")
                    .HasColumnName("IdMarca");

                // Misura is a required value object, while Modello, Cai and Usura are jsonb Maybe
                // values. A tire row can therefore be saved knowing only its size, category,
                // position and brand.
                b.Property<Domain.Model.ValueObjects.MisuraPneumatico>("Misura")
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

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.UsuraPneumatico>>("Usura")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.HasKey("Id");

                b.HasIndex("SchedaDiLavoroId");

                b.ToTable("PneumaticiInUso");

                b.HasComment("AutomaticEagerLoading");
            });

            // PneumaticoSmontato maps to PneumaticiSmontati. It matches PneumaticoInUso column for
            // column and adds an optional Destinazione.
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

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.DestinazionePneumaticoSmontato>>("Destinazione")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<Guid>("IdMarca")
                    .HasColumnType("uuid")
                    .HasColumnName("IdMarca");

                b.Property<Domain.Model.ValueObjects.MisuraPneumatico>("Misura")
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

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.UsuraPneumatico>>("Usura")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.HasKey("Id");

                b.HasIndex("SchedaDiLavoroId");

                b.ToTable("PneumaticiSmontati");

                b.HasComment("AutomaticEagerLoading");
            });

            // PneumaticoVenduto maps to PneumaticiVenduti. Unlike the other two tire tables it has
            // no Posizione or Usura, and it adds a Montato flag and an IdLavoro uuid that has no
            // foreign key to Lavori.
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

                b.Property<Guid>("IdLavoro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdLavoro");

                b.Property<Guid>("IdMarca")
                    .HasColumnType("uuid")
                    .HasColumnName("IdMarca");

                b.Property<Domain.Model.ValueObjects.MisuraPneumatico>("Misura")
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

            // ClienteView is mapped with ToView to ViewClienti. EF Core migrations generate no DDL
            // for view-mapped entities, so ViewClienti must already exist in the database, with
            // these column names and types, for reads to work. Id serves as the key for change
            // tracking, although PostgreSQL cannot enforce a key on a view.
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

            // LavoroView reads ViewLavori and exposes AddettoAssegnato and PonteAssegnato as text
            // beside the jsonb identities they correspond to. Like every ToView mapping here,
            // migrations neither create nor alter the view.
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

                b.Property<DddInfrastructure.Core.Maybe<string>>("CategoriaErp")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.CodiceEsterno>>("CodiceArticolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.Note>>("Commento")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<string>("Descrizione")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("character varying(50)");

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

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.Importo>>("PrezzoUnitario")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.Quantita>>("Quantita")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.HasKey("Id");

                b.ToView("ViewLavori");
            });

            // ModelloControlloTemplateMasterCheckView reads
            // ViewModelliControlloTemplateMasterCheck. It adds a TemplateId uuid to the
            // control-model columns also found on ModelliControlloMasterCheck.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.ModelloControlloTemplateMasterCheckView", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                b.Property<string>("Codice")
                    .IsRequired()
                    .HasColumnType("text")
                    .HasColumnName("Codice");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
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

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.ModelloValoreControlloMasterCheck>>("Valore")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.HasKey("Id");

                b.ToView("ViewModelliControlloTemplateMasterCheck");
            });

            // SchedaDiLavoroView reads ViewSchedeDiLavoro. DataAppuntamento is a nullable date and
            // OraAppuntamento a nullable time, and Targa and TipoVeicolo lack IsRequired, so all
            // four may read back as null.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.SchedaDiLavoroView", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uuid")
                    .HasColumnName("Id");

                // AnalisiVeicolo has the same IspezioneVeicolo type as the IspezioneVeicolo column
                // on SchedeDiLavoro, under a different property name.
                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.IspezioneVeicolo>>("AnalisiVeicolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.Appuntamento>>("Appuntamento")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<LocalDate?>("DataAppuntamento")
                    .HasColumnType("date");

                b.Property<DddInfrastructure.Core.Maybe<LocalDateTime>>("DataTermine")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<string>("DenominazioneCliente")
                    .IsRequired()
                    .HasColumnType("text");

                b.Property<Guid>("IdCentro")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCentro");

                b.Property<Guid>("IdCliente")
                    .HasColumnType("uuid")
                    .HasColumnName("IdCliente");

                b.Property<DddInfrastructure.Core.Maybe<DddInfrastructure.Core.Identity>>("IdVeicolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.InformazioniVeicolo>>("InformazioniVeicolo")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<DddInfrastructure.Core.Maybe<Domain.Model.ValueObjects.Kilometri>>("KilometriAttuali")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<LocalTime?>("OraAppuntamento")
                    .HasColumnType("time");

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

                b.HasKey("Id");

                b.ToView("ViewSchedeDiLavoro");
            });

            // VeicoloView reads ViewVeicoli. Here Targa is required, unlike in ViewSchedeDiLavoro.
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

            // The blocks from here on reopen entity types declared above and add only
            // relationships and navigations. The link from ControlloMasterCheck to MasterCheck is
            // required and cascades, so MasterCheckId cannot be NULL and deleting a MasterCheck
            // removes its controls in the database. Passing null as the navigation means the child
            // has no property pointing back to its parent.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
            {
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                    .WithMany("Controlli")
                    .HasForeignKey("MasterCheckId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });

            // The relationship is optional, because the key is a Guid?, but it still cascades.
            // Deleting a scheda removes its Lavori rows in the database, while a Lavoro with a
            // NULL SchedaDiLavoroId is never affected.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
            {
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                    .WithMany("Lavori")
                    .HasForeignKey("SchedaDiLavoroId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Same rule as Lavori: LavoriAddizionali rows are deleted with their scheda, and they
            // are exposed on the scheda through the LavoriAddizionali collection.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAddizionale", b =>
            {
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                    .WithMany("LavoriAddizionali")
                    .HasForeignKey("SchedaDiLavoroId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // ClientCascade is the model side of the change made in Up. EF Core deletes tracked
            // PneumaticoInUso children when their scheda is deleted, but the database constraint
            // carries no cascade, matching the ReferentialAction.Restrict written by Up. A child
            // the context did not load is not deleted by EF Core and then blocks the scheda delete
            // with a foreign-key error.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInUso", b =>
            {
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                    .WithMany("PneumaticiInUso")
                    .HasForeignKey("SchedaDiLavoroId")
                    .OnDelete(DeleteBehavior.ClientCascade);
            });

            // No OnDelete is given, so this optional relationship takes EF Core's default for a
            // nullable foreign key, ClientSetNull. EF Core sets SchedaDiLavoroId to NULL on
            // tracked PneumaticoSmontato rows when their scheda is deleted, and the database
            // constraint itself neither cascades nor sets null.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoSmontato", b =>
            {
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                    .WithMany("PneumaticiSmontati")
                    .HasForeignKey("SchedaDiLavoroId");
            });

            // Of the three tire tables, only PneumaticiVenduti rows are removed by the database
            // itself when their scheda is deleted. PneumaticiInUso depends on EF Core deleting
            // loaded rows, and PneumaticiSmontati has its key set to NULL.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoVenduto", b =>
            {
                b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                    .WithMany("PneumaticiVenduti")
                    .HasForeignKey("SchedaDiLavoroId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Navigation("Controlli") configures the collection that WithMany("Controlli")
            // declared above. Both calls name the same member on MasterCheck, and neither adds a
            // column.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
            {
                b.Navigation("Controlli");
            });

            // Each of the five names here is the collection given in one WithMany call above, so
            // SchedaDiLavoro exposes one collection per child table. These calls add navigation
            // metadata only, with no columns or constraints.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
            {
                b.Navigation("Lavori");

                b.Navigation("LavoriAddizionali");

                b.Navigation("PneumaticiInUso");

                b.Navigation("PneumaticiSmontati");

                // PneumaticiVenduti is the last of these collections. Because its relationship
                // cascades, deleting a scheda tracked by the context also marks its loaded
                // PneumaticoVenduto rows for deletion before the database cascade applies.
                b.Navigation("PneumaticiVenduti");
            });
#pragma warning restore 612, 618
        }
    }
}
