/*
 * Changes the PostgreSQL schema for the Lavori rows that hang off SchedeDiLavoro and describes the
 * model that results. Up first drops three columns from Lavori. It then renames two columns and
 * their matching index, and adds four columns. Last, it creates a LavoriAddizionali table with the
 * same column set and a cascading foreign key to SchedeDiLavoro. Down runs the inverse steps in
 * reverse order, so any edit to one method needs the matching edit in the other. BuildTargetModel
 * lists every entity as it stands once Up has run, and EF Core reads it when it needs the model
 * state this migration leaves behind.
 */
#nullable disable
using System;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using NodaTime;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// DbContext ties this migration to CentroServiziDbContext, so the migration tools and
    /// Database.Migrate apply it only for that context. EF Core sorts migrations by the Migration
    /// id and writes that id into its history table once Up succeeds. Changing the id makes a
    /// database that already ran this step look as if it had not, and the next run would try to
    /// drop Nome again and fail.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20201204150957_y71")]
    public class AddLavoriAddizionali : Migration
    {
        /// <summary>
        /// The steps run in a fixed order: drops, then renames, then additions on Lavori, then the
        /// new table and its indexes. Renames keep the stored values in place. The three dropped
        /// columns lose their data for good. EF Core runs the operations of one migration inside
        /// one transaction by default, and PostgreSQL DDL is transactional, so a failure partway
        /// leaves Lavori as it was.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every value stored in Nome is discarded here. Down can bring the column back, but it
            // can only fill it with an empty string.
            migrationBuilder.DropColumn(
                name: "Nome",
                table: "Lavori");

            // Origine and Tipo go the same way. Nothing in this method copies their contents into
            // the new Categoria or Descrizione columns before the drop.
            migrationBuilder.DropColumn(
                name: "Origine",
                table: "Lavori");

            migrationBuilder.DropColumn(
                name: "Tipo",
                table: "Lavori");

            // This is a rename, not a drop and add. The column keeps its type and every stored
            // value, and the model then reads it under the name IdPonteAssegnato as a jsonb
            // Maybe<Identity>.
            migrationBuilder.RenameColumn(
                name: "IdModelloServizio",
                table: "Lavori",
                newName: "IdPonteAssegnato");

            // Same pattern for CodiceEsterno. PostgreSQL keeps an index attached to a renamed
            // column, so the index on it stays valid without being rebuilt.
            migrationBuilder.RenameColumn(
                name: "CodiceEsterno",
                table: "Lavori",
                newName: "CodiceArticolo");

            // PostgreSQL does not rename an index when its column is renamed. Without this step
            // the index would keep the old name while the model expects IX_Lavori_CodiceArticolo.
            // A later migration that drops or alters the index by the new name would then fail.
            migrationBuilder.RenameIndex(
                name: "IX_Lavori_CodiceEsterno",
                table: "Lavori",
                newName: "IX_Lavori_CodiceArticolo");

            // The column is NOT NULL and Lavori may already hold rows, so existing rows need a
            // value. Each of them gets an empty string. No store type is given, so Npgsql maps
            // string to text, which matches the Categoria entry for Lavoro in BuildTargetModel.
            migrationBuilder.AddColumn<string>(
                name: "Categoria",
                table: "Lavori",
                nullable: false,
                defaultValue: "");

            // Called with no arguments, jsonb_build_object() returns an empty JSON object. Rows
            // already in Lavori therefore receive {} in CategoriaErp instead of SQL NULL.
            migrationBuilder.AddColumn<Maybe<string>>(
                name: "CategoriaErp",
                table: "Lavori",
                type: "jsonb",
                defaultValueSql: "jsonb_build_object()");

            // maxLength 50 becomes character varying(50), so PostgreSQL rejects an insert or
            // update whose Descrizione is longer than 50 characters. The empty-string default
            // fills existing rows so that the NOT NULL rule holds for them.
            migrationBuilder.AddColumn<string>(
                name: "Descrizione",
                table: "Lavori",
                maxLength: 50,
                nullable: false,
                defaultValue: "");

            // IdModelloLavoro gets the same empty-object default as CategoriaErp. Unlike
            // IdPonteAssegnato, it starts with no data carried over from an earlier column.
            migrationBuilder.AddColumn<Maybe<Identity>>(
                name: "IdModelloLavoro",
                table: "Lavori",
                type: "jsonb",
                defaultValueSql: "jsonb_build_object()");

            // The new table gets exactly the column set that Lavori has after the steps above, so
            // Lavoro and LavoroAddizionale in BuildTargetModel map the same way. Every column is
            // NOT NULL and none has a default, unlike the columns added to Lavori. The table
            // starts empty, so no existing rows need filling, but each insert must supply a value
            // for every column, the jsonb ones included.
            migrationBuilder.CreateTable(
                name: "LavoriAddizionali",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    Categoria = table.Column<string>(nullable: false),
                    CategoriaErp = table.Column<Maybe<string>>(type: "jsonb", nullable: false),
                    CodiceArticolo = table.Column<Maybe<CodiceEsterno>>(type: "jsonb", nullable: false),
                    IdAddettoAssegnato = table.Column<Maybe<Identity>>(type: "jsonb", nullable: false),
                    IdModelloLavoro = table.Column<Maybe<Identity>>(type: "jsonb", nullable: false),
                    Commento = table.Column<Maybe<Note>>(type: "jsonb", nullable: false),
                    IdPonteAssegnato = table.Column<Maybe<Identity>>(type: "jsonb", nullable: false),
                    Descrizione = table.Column<string>(maxLength: 50, nullable: false),
                    PrezzoUnitario = table.Column<Maybe<Importo>>(type: "jsonb", nullable: false),
                    Quantita = table.Column<Maybe<Quantita>>(type: "jsonb", nullable: false),
                    SchedaDiLavoroId = table.Column<Guid>(nullable: false)
                },
                constraints: table =>
                {
                    // The key is the uuid Id with no database-side default, so the value for each
                    // row comes from the insert itself.
                    table.PrimaryKey("PK_LavoriAddizionali", x => x.Id);
                    // Deleting a SchedeDiLavoro row makes PostgreSQL delete its LavoriAddizionali
                    // rows as part of that delete. SchedeDiLavoro is not created here, so it must
                    // already exist when this step runs, or the constraint cannot be added.
                    table.ForeignKey(
                        name: "FK_LavoriAddizionali_SchedeDiLavoro_SchedaDiLavoroId",
                        column: x => x.SchedaDiLavoroId,
                        principalTable: "SchedeDiLavoro",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // With the default operator class, a GIN index on jsonb serves the containment and
            // key-existence operators @>, ?, ?| and ?&. Queries that match on fields inside
            // CodiceArticolo can use it, whereas a B-tree index would only serve comparisons of
            // the whole value.
            migrationBuilder.CreateIndex(
                name: "IX_LavoriAddizionali_CodiceArticolo",
                table: "LavoriAddizionali",
                column: "CodiceArticolo")
                .Annotation("Npgsql:IndexMethod", "gin");

            // PostgreSQL creates no index for a foreign key column on its own. Without this B-tree
            // index, loading the LavoriAddizionali of one SchedaDiLavoro would scan the whole
            // table, and so would each cascade delete from SchedeDiLavoro.
            migrationBuilder.CreateIndex(
                name: "IX_LavoriAddizionali_SchedaDiLavoroId",
                table: "LavoriAddizionali",
                column: "SchedaDiLavoroId");
        }

        /// <summary>
        /// Undoes Up in the opposite order: first the new table, then the added columns, then the
        /// renames, and last the re-creation of the three dropped columns. Columns come back under
        /// their old names and types. Nome, Origine and Tipo only get empty strings, and whatever
        /// Categoria, CategoriaErp, Descrizione and IdModelloLavoro held is dropped.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its primary key, its foreign key and both indexes,
            // so no separate DropIndex or DropForeignKey calls are needed. Every LavoriAddizionali
            // row is deleted with it.
            migrationBuilder.DropTable(
                name: "LavoriAddizionali");

            // These four drops undo the AddColumn steps of Up. They can come before the renames
            // because none of them touches IdPonteAssegnato or CodiceArticolo.
            migrationBuilder.DropColumn(
                name: "Categoria",
                table: "Lavori");

            migrationBuilder.DropColumn(
                name: "CategoriaErp",
                table: "Lavori");

            migrationBuilder.DropColumn(
                name: "Descrizione",
                table: "Lavori");

            migrationBuilder.DropColumn(
                name: "IdModelloLavoro",
                table: "Lavori");

            // Renamed back, the column again answers to IdModelloServizio and keeps every value it
            // holds, including values written while the newer schema was in place.
            migrationBuilder.RenameColumn(
                name: "IdPonteAssegnato",
                table: "Lavori",
                newName: "IdModelloServizio");

            // The column and its index are renamed back as a pair, the column first. Reversing
            // only the column would leave the index under IX_Lavori_CodiceArticolo while the
            // earlier model expects IX_Lavori_CodiceEsterno.
            migrationBuilder.RenameColumn(
                name: "CodiceArticolo",
                table: "Lavori",
                newName: "CodiceEsterno");

            migrationBuilder.RenameIndex(
                name: "IX_Lavori_CodiceArticolo",
                table: "Lavori",
                newName: "IX_Lavori_CodiceEsterno");

            // Unlike Up, Down gives an explicit store type for each column it re-creates, so Nome
            // comes back as character varying(50) regardless of the current model. The
            // empty-string default fills every existing row so that the NOT NULL column can be
            // added.
            migrationBuilder.AddColumn<string>(
                name: "Nome",
                table: "Lavori",
                type: "character varying(50)",
                maxLength: 50,
                nullable: false,
                defaultValue: "");

            // Origine and Tipo come back as text with empty strings in every row. The values they
            // held before Up ran are not restored.
            migrationBuilder.AddColumn<string>(
                name: "Origine",
                table: "Lavori",
                type: "text",
                nullable: false,
                defaultValue: "");

            migrationBuilder.AddColumn<string>(
                name: "Tipo",
                table: "Lavori",
                type: "text",
                nullable: false,
                defaultValue: "");
        }

        /// <summary>
        /// Describes the whole model after this migration, not only the tables it touches. Each
        /// entity is given by its full type name as a string, and its properties carry their CLR
        /// type, store type and constraints. Editing this method changes nothing in the database by
        /// itself. Only Up and Down issue SQL.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // IdentityByDefaultColumn tells Npgsql to create integer keys as GENERATED BY DEFAULT
            // AS IDENTITY columns. Every key declared below is a uuid, so here it applies to none
            // of them. The value 63 is PostgreSQL's identifier length limit, and EF Core shortens
            // longer generated names, such as those of indexes and constraints, to fit it.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Each entity in the Aggregates namespace repeats the same set of columns. Id is a
            // uuid key. CreatedBy and LastModifiedBy are required jsonb UserInfo values, and
            // CreationDate and LastModifiedDate are timestamp with time zone. A Deleted flag comes
            // with DeletedBy and DeletedDate as jsonb Maybe values, and Version is a concurrency
            // token. Addetto adds names capped at 50 characters and one-character Ruolo and Stato
            // codes.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<string>("Cognome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // UserInfo is stored whole as a jsonb document in the row, not as a key to
                    // another table. The database therefore links it to no row in UtentiApi and
                    // checks nothing about it.
                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // timestamp with time zone stores only the instant, normalised to UTC. The
                    // time zone carried by the ZonedDateTime value is not kept in the column.
                    b.Property<ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    // IsRequired on a Maybe makes the column NOT NULL, so an absent value is never
                    // stored as SQL NULL and has to be encoded inside the jsonb value. SQL filters
                    // such as IS NULL on this column therefore match no row.
                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Unlike CreationDate, the optional deletion time is kept as jsonb rather than
                    // as a timestamp. Date comparisons on it in SQL need JSON extraction and
                    // cannot use a timestamp index.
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
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // HasMaxLength(1) gives character varying(1), so only codes of at most one
                    // character fit. A longer value makes PostgreSQL reject the whole write.
                    b.Property<string>("Ruolo")
                        .IsRequired()
                        .HasColumnType("character varying(1)")
                        .HasColumnName("Ruolo")
                        .HasMaxLength(1);

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("character varying(1)")
                        .HasColumnName("Stato")
                        .HasMaxLength(1);

                    // numeric(20,0) holds whole numbers of up to 20 digits, which covers the full
                    // unsigned 64-bit range, whose largest value has 20 digits. As a concurrency
                    // token, Version is added by EF Core to the WHERE clause of each UPDATE and
                    // DELETE with the value it loaded. If another writer has changed it, no row
                    // matches and SaveChanges throws DbUpdateConcurrencyException.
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
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Recapito is a required value object with no Maybe around it, so every Centri
                    // row must hold a Recapito document.
                    b.Property<Recapito>("Recapito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // Both Centri indexes are plain, non-unique B-trees. Lookups by CodiceCentro
                    // or IdProprieta can use them, but two Centri rows may share the same
                    // CodiceCentro.
                    b.HasIndex("CodiceCentro");

                    b.HasIndex("IdProprieta");

                    b.ToTable("Centri");
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<Maybe<InformativaPrivacy>>("AccettazionePrivacy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // AnagraficaB2B and AnagraficaB2C are separate jsonb Maybe columns. The
                    // mapping sets no constraint between them or with the three-character Tipo
                    // column, so any mix of present and absent values can be stored.
                    b.Property<Maybe<AnagraficaClienteB2B>>("AnagraficaB2B")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaClienteB2C>>("AnagraficaB2C")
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

                    // A plain optional string is also stored as jsonb, as with the other Maybe
                    // properties. Its absence is represented inside a NOT NULL value, not as SQL
                    // NULL.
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

                    b.Property<Guid>("IdProprieta")
                        .HasColumnType("uuid")
                        .HasColumnName("IdProprieta");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("character varying(3)")
                        .HasColumnName("Tipo")
                        .HasMaxLength(3);

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // CodiceCrm and CodiceErp are jsonb CodiceEsterno values, so they get GIN
                    // indexes. The same pair, with the same index method, appears on
                    // SchedaDiLavoro and Veicolo, so matching on a field inside these codes can
                    // use an index on all three tables.
                    b.HasIndex("CodiceCrm")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("IdProprieta");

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

                    // NumeroGiorniFuturi and NumeroGiorniPassati are plain integer columns with no
                    // check constraint, so the database accepts zero and negative values as well.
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

                    // Stored as a bare uuid with no relationship to TemplateMasterCheck. The
                    // database does not check that the referenced row exists, and it does not stop
                    // that row from being deleted.
                    b.Property<Guid>("IdTemplateMasterCheckPredefinito")
                        .HasColumnType("uuid")
                        .HasColumnName("IdTemplateMasterCheckPredefinito");

                    b.Property<UserInfo>("LastModifiedBy")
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

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<bool>("ChilometriValidati")
                        .HasColumnType("boolean");

                    // ControlloFreni, ControlloLampade and ControlloPneumatici are required jsonb
                    // documents without Maybe, so each MasterCheck row always stores all three.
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

                    // IdSchedaDiLavoro is a uuid with no foreign key and no index. The
                    // SchedaDiLavoroId columns of Lavori and LavoriAddizionali, by contrast, are
                    // enforced and indexed.
                    b.Property<Guid>("IdSchedaDiLavoro")
                        .HasColumnType("uuid")
                        .HasColumnName("IdSchedaDiLavoro");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ZonedDateTime>("LastModifiedDate")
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

                    // Here IdCentro is an optional jsonb Maybe<Identity>. Addetto, Cliente,
                    // ConfigurazioneCentro, Ponte, SchedaDiLavoro, TemplateModelliServizi and
                    // Veicolo store IdCentro as a required uuid instead. A query that joins on
                    // IdCentro must handle the two forms differently.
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
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    b.Property<bool>("NonModificabile")
                        .HasColumnType("boolean");

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Stato");

                    // Testo is capped at 250 characters in the database. The same limit applies to
                    // ControlloMasterCheck.Testo further down.
                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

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

                    // In ModelloServizio the price is a plain numeric column with no precision or
                    // scale, so PostgreSQL keeps whatever digits are written. In Lavori and
                    // LavoriAddizionali the price is a jsonb Maybe<Importo> instead.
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

                    // The whole collection of Identity values is a single jsonb document in the
                    // row, not a join table. The database does not check that the listed ids refer
                    // to existing rows, and changing any element rewrites the whole column.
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
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // Ponte uses the same one-character Stato as Addetto.
                    // ModelloControlloMasterCheck, SchedaDiLavoro and TemplateMasterCheck store
                    // Stato as unbounded text.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("character varying(1)")
                        .HasColumnName("Stato")
                        .HasMaxLength(1);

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

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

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

                    // A YearMonth carries only a year and a month, with no day. It is kept inside
                    // jsonb, not in a date column, so SQL range filters on it need JSON
                    // extraction.
                    b.Property<Maybe<YearMonth>>("DataProssimaRevisione")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // LocalDateTime has no zone or offset. Unlike CreationDate, the stored value
                    // is a wall-clock reading that cannot be placed on the UTC timeline without
                    // knowing its zone.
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

                    b.Property<Guid>("IdCliente")
                        .HasColumnType("uuid")
                        .HasColumnName("IdCliente");

                    b.Property<Guid>("IdTemplateMasterCheck")
                        .HasColumnType("uuid")
                        .HasColumnName("IdTemplateMasterCheck");

                    // IdVeicolo is an optional jsonb value, whereas IdCliente is a required uuid.
                    // A SchedeDiLavoro row therefore always has an IdCliente but may have no
                    // IdVeicolo.
                    b.Property<Maybe<Identity>>("IdVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<IspezioneVeicolo>>("IspezioneVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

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

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Stato");

                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasColumnType("character varying(3)")
                        .HasColumnName("TipoCliente")
                        .HasMaxLength(3);

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.HasIndex("CodiceCrm")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    // IdCentro and IdCliente get B-tree indexes for lookups, but no foreign keys.
                    // The database does not check them against Centri or Clienti.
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

                    // A template's controls are one jsonb array inside its row, while a
                    // MasterCheck's Controlli are separate rows in ControlliMasterCheck tied by a
                    // foreign key. Changing a template's list rewrites this column and touches no
                    // ControlliMasterCheck row.
                    b.Property<System.Collections.Generic.IReadOnlyCollection<ModelloControlloTemplateMasterCheck>>("Controlli")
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
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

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

                    // Modelli follows the same pattern as Controlli above. It is one jsonb
                    // collection per TemplateModelliServizi row, with no link the database can
                    // check.
                    b.Property<System.Collections.Generic.IReadOnlyCollection<ModelloServizioTemplateModelliServizi>>("Modelli")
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

                    b.Property<string>("Denominazione")
                        .IsRequired()
                        .HasColumnType("character varying(128)")
                        .HasMaxLength(128);

                    b.Property<string>("Email")
                        .IsRequired()
                        .HasColumnType("text")
                        .HasColumnName("Email");

                    // Both IdCentro and IdProprieta are optional jsonb values here, so an
                    // UtentiApi row may carry neither, one or both.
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

                    // The unique index makes PostgreSQL reject a second UtentiApi row with the
                    // same Username. Rows with Deleted set to true still count, because Deleted is
                    // not part of the index. Equality on text is case-sensitive, so names that
                    // differ only in letter case are both accepted.
                    b.HasIndex("Username")
                        .IsUnique();

                    b.ToTable("UtentiApi");
                });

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

                    b.Property<Maybe<AnagraficaPersona>>("Driver")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<string>>("ErpVersion")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaGestore>>("Gestore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Of the three uuid references on Veicolo, only IdCliente and IdProprieta get
                    // an index below. IdCentro has none, and none of the three is a foreign key.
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
                        .HasColumnType("character varying(3)")
                        .HasColumnName("TipoCliente")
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

                    // Targa has a plain, non-unique B-tree index. Lookups by Targa are indexed,
                    // but the same Targa can appear on more than one Veicoli row.
                    b.HasIndex("Targa");

                    b.ToTable("Veicoli");
                });

            // ControlloMasterCheck sits in the Entities namespace and has none of the audit,
            // Deleted or Version columns of the aggregates. Its rows belong to a MasterCheck
            // through MasterCheckId, whose relationship is configured at the end of this method.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uuid")
                        .HasColumnName("Id");

                    b.Property<Maybe<EsitoControlloMasterCheck>>("Esito")
                        .IsRequired()
                        .HasColumnType("jsonb");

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

                    // Ordine is a plain integer with no unique constraint per MasterCheckId, so
                    // two controls of one MasterCheck may share a value. Sorting by Ordine alone
                    // leaves the order of such ties undefined.
                    b.Property<int>("Ordine")
                        .HasColumnType("integer");

                    b.Property<string>("Testo")
                        .IsRequired()
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    // Tipo here allows up to two characters, while Tipo on
                    // ModelloControlloMasterCheck is unbounded text.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("character varying(2)")
                        .HasColumnName("Tipo")
                        .HasMaxLength(2);

                    b.HasKey("Id");

                    b.HasIndex("MasterCheckId");

                    b.ToTable("ControlliMasterCheck");

                    // HasComment sets the PostgreSQL table comment to the text
                    // AutomaticEagerLoading. It changes no column, and this migration's Up issues
                    // no statement for it because ControlliMasterCheck is left unchanged.
                    b.HasComment("AutomaticEagerLoading");
                });

            // This is the Lavori shape that Up produces. Categoria, CategoriaErp, Descrizione and
            // IdModelloLavoro are the added columns, and CodiceArticolo and IdPonteAssegnato are
            // the renamed ones. Commento, IdAddettoAssegnato, PrezzoUnitario, Quantita and
            // SchedaDiLavoroId are not touched by this migration.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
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

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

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

                    b.Property<Guid>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    // This is the GIN index that RenameIndex in Up gives its new name. The name
                    // the model derives from CodiceArticolo on Lavori must match the one in the
                    // database.
                    b.HasIndex("CodiceArticolo")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("Lavori");
                });

            // LavoroAddizionale matches Lavoro property for property, with the same GIN index on
            // CodiceArticolo and the same B-tree index on SchedaDiLavoroId. The two entities share
            // no configuration here, and each is declared on its own.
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

                    b.Property<string>("Descrizione")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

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

                    b.Property<Guid>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("CodiceArticolo")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("LavoriAddizionali");
                });

            // Relationships are declared in a second block for entities already listed above.
            // HasOne with a null navigation means the dependent has no property pointing back to
            // its owner. WithMany names the collection on the principal, which for this
            // relationship is MasterCheck.Controlli.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    // Required plus Cascade means MasterCheckId cannot be NULL. Deleting a
                    // MasterCheck row also deletes its ControlliMasterCheck rows in the database.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                        .WithMany("Controlli")
                        .HasForeignKey("MasterCheckId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    // The same rule applies to Lavori through SchedaDiLavoro.Lavori: deleting a
                    // SchedeDiLavoro row deletes its Lavori rows.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("Lavori")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAddizionale", b =>
                {
                    // LavoriAddizionali is a second collection, SchedaDiLavoro.LavoriAddizionali,
                    // on the same principal. It matches the
                    // FK_LavoriAddizionali_SchedeDiLavoro_SchedaDiLavoroId constraint that Up
                    // creates, so deleting one SchedeDiLavoro row cascades into both child tables.
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("LavoriAddizionali")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
        }
    }
}
