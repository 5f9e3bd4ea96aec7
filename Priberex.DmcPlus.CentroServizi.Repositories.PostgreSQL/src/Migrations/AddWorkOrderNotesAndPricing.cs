/*
 * Moves the PostgreSQL schema behind CentroServiziDbContext one step forward and back again. Up
 * renames the comment column of SchedeDiLavoro to NoteInterne, adds three NOT NULL jsonb columns
 * and creates fifteen indexes; Down drops the same fifteen indexes, drops the three columns and
 * renames the column back. EF Core's migrator calls Up or Down on a MigrationBuilder that only
 * records operations, and the SQL is generated and run afterwards in the order the calls were
 * made. BuildTargetModel runs no SQL: it describes every entity, column, index and relationship as
 * they stand once Up has run.
 */
using System;
using System.Collections.Generic;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// DbContext binds this migration to CentroServiziDbContext, so tooling only offers it for that
    /// context. EF Core orders migrations by the Migration id string and records that id in
    /// __EFMigrationsHistory once Up has succeeded. Changing the id makes a database that already
    /// recorded the old one see this migration as not yet applied, and it would try to run Up a
    /// second time.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20201007130000_y47")]
    public class AddWorkOrderNotesAndPricing : Migration
    {
        /// <summary>
        /// PostgreSQL DDL is transactional, and EF Core runs a migration's statements inside one
        /// transaction by default. If a later statement fails, for example the unique Username
        /// index because duplicates exist, the rename and the new columns are rolled back with it.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A rename keeps the column's type and every stored value, so existing comments
            // survive as NoteInterne. SQL or mappings that still name Commento on SchedeDiLavoro
            // stop working once Up has run. Lavori keeps its own Commento column unchanged.
            migrationBuilder.RenameColumn(
                name: "Commento",
                table: "SchedeDiLavoro",
                newName: "NoteInterne");

            // PostgreSQL refuses to add a NOT NULL column without a default to a table that
            // already holds rows. jsonb_build_object() with no arguments yields an empty JSON
            // object, '{}', so every existing work card receives that value. The target model
            // declares no default for this property, so EF Core writes a value on every insert it
            // makes, and the default mostly affects rows that already exist and raw SQL inserts.
            migrationBuilder.AddColumn<Maybe<Note>>(
                name: "NoteCliente",
                table: "SchedeDiLavoro",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");

            // Same pattern as NoteCliente, applied to Lavori. Each existing work line receives
            // '{}' as its Quantita, and the column stays NOT NULL from then on.
            migrationBuilder.AddColumn<Maybe<Quantita>>(
                name: "Quantita",
                table: "Lavori",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");

            // Unit price is stored as jsonb here, while ModelliServizio keeps its PrezzoUnitario
            // as a plain numeric column. SQL that totals prices of work lines therefore has to
            // read the value out of the JSON rather than sum a numeric column.
            migrationBuilder.AddColumn<Maybe<Importo>>(
                name: "PrezzoUnitario",
                table: "Lavori",
                type: "jsonb",
                nullable: false,
                defaultValueSql: "jsonb_build_object()");

            // The Npgsql:IndexMethod annotation makes the provider emit USING gin. With the
            // default jsonb operator class, a GIN index serves containment and key-existence
            // operators (@>, ?, ?|, ?&) but not a plain equality comparison of the whole jsonb
            // value. Lookups by external code have to be written as containment for this index to
            // be used.
            migrationBuilder.CreateIndex(
                name: "IX_Veicoli_CodiceCrm",
                table: "Veicoli",
                column: "CodiceCrm")
                .Annotation("Npgsql:IndexMethod", "gin");

            // Separate GIN index for the ERP code. A query filtering on both codes can still use
            // both indexes, combined by PostgreSQL in a bitmap AND.
            migrationBuilder.CreateIndex(
                name: "IX_Veicoli_CodiceErp",
                table: "Veicoli",
                column: "CodiceErp")
                .Annotation("Npgsql:IndexMethod", "gin");

            // Ordinary btree index on a uuid column. The model declares no relationship between
            // Veicoli and Clienti, so this index only speeds lookups and does not check that the
            // customer exists.
            migrationBuilder.CreateIndex(
                name: "IX_Veicoli_IdCliente",
                table: "Veicoli",
                column: "IdCliente");

            // Btree index for filtering vehicles by IdProprieta, again without any foreign key
            // behind it.
            migrationBuilder.CreateIndex(
                name: "IX_Veicoli_IdProprieta",
                table: "Veicoli",
                column: "IdProprieta");

            // The plate index is not unique, so two rows may hold the same Targa. Text equality is
            // case-sensitive under PostgreSQL's usual deterministic collations, so 'AB123CD' and
            // 'ab123cd' are different keys.
            migrationBuilder.CreateIndex(
                name: "IX_Veicoli_Targa",
                table: "Veicoli",
                column: "Targa");

            // Creation fails if UtentiApi already holds two rows with the same Username, including
            // rows whose Deleted flag is set, because the index covers every row. Afterwards a
            // duplicate insert raises a unique violation, which EF Core surfaces as a
            // DbUpdateException. Comparison is case-sensitive, so 'Admin' and 'admin' may coexist.
            migrationBuilder.CreateIndex(
                name: "IX_UtentiApi_Username",
                table: "UtentiApi",
                column: "Username",
                unique: true);

            // GIN index for containment searches on the CRM code of work cards, as for Veicoli.
            migrationBuilder.CreateIndex(
                name: "IX_SchedeDiLavoro_CodiceCrm",
                table: "SchedeDiLavoro",
                column: "CodiceCrm")
                .Annotation("Npgsql:IndexMethod", "gin");

            // GIN index for containment searches on the ERP code of work cards.
            migrationBuilder.CreateIndex(
                name: "IX_SchedeDiLavoro_CodiceErp",
                table: "SchedeDiLavoro",
                column: "CodiceErp")
                .Annotation("Npgsql:IndexMethod", "gin");

            // Btree index for listing work cards by centre. IdCentro is a uuid column here, unlike
            // the jsonb IdCentro of some other tables.
            migrationBuilder.CreateIndex(
                name: "IX_SchedeDiLavoro_IdCentro",
                table: "SchedeDiLavoro",
                column: "IdCentro");

            // Btree index for listing work cards by customer. There is no foreign key to Clienti
            // behind it.
            migrationBuilder.CreateIndex(
                name: "IX_SchedeDiLavoro_IdCliente",
                table: "SchedeDiLavoro",
                column: "IdCliente");

            // GIN index for containment searches on the customer's CRM code.
            migrationBuilder.CreateIndex(
                name: "IX_Clienti_CodiceCrm",
                table: "Clienti",
                column: "CodiceCrm")
                .Annotation("Npgsql:IndexMethod", "gin");

            // GIN index for containment searches on the customer's ERP code.
            migrationBuilder.CreateIndex(
                name: "IX_Clienti_CodiceErp",
                table: "Clienti",
                column: "CodiceErp")
                .Annotation("Npgsql:IndexMethod", "gin");

            // Btree index for filtering customers by IdProprieta.
            migrationBuilder.CreateIndex(
                name: "IX_Clienti_IdProprieta",
                table: "Clienti",
                column: "IdProprieta");

            // Not unique: the schema allows two Centri rows with the same CodiceCentro.
            migrationBuilder.CreateIndex(
                name: "IX_Centri_CodiceCentro",
                table: "Centri",
                column: "CodiceCentro");

            // Btree index for filtering centres by IdProprieta.
            migrationBuilder.CreateIndex(
                name: "IX_Centri_IdProprieta",
                table: "Centri",
                column: "IdProprieta");
        }

        /// <summary>
        /// Runs when the database is taken back to the migration before this one. Indexes are
        /// dropped first, then the columns. Dropping a column destroys its data, while the rename
        /// keeps the internal notes. Running Up again afterwards refills the dropped columns only
        /// with '{}'.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // DropIndex needs only the index name. The statement fails if the index is absent, and
            // that failure rolls back the whole of Down.
            migrationBuilder.DropIndex(
                name: "IX_Veicoli_CodiceCrm",
                table: "Veicoli");

            migrationBuilder.DropIndex(
                name: "IX_Veicoli_CodiceErp",
                table: "Veicoli");

            migrationBuilder.DropIndex(
                name: "IX_Veicoli_IdCliente",
                table: "Veicoli");

            migrationBuilder.DropIndex(
                name: "IX_Veicoli_IdProprieta",
                table: "Veicoli");

            migrationBuilder.DropIndex(
                name: "IX_Veicoli_Targa",
                table: "Veicoli");

            // Once this index is gone, nothing in the database prevents two API users from sharing
            // a Username.
            migrationBuilder.DropIndex(
                name: "IX_UtentiApi_Username",
                table: "UtentiApi");

            migrationBuilder.DropIndex(
                name: "IX_SchedeDiLavoro_CodiceCrm",
                table: "SchedeDiLavoro");

            migrationBuilder.DropIndex(
                name: "IX_SchedeDiLavoro_CodiceErp",
                table: "SchedeDiLavoro");

            migrationBuilder.DropIndex(
                name: "IX_SchedeDiLavoro_IdCentro",
                table: "SchedeDiLavoro");

            migrationBuilder.DropIndex(
                name: "IX_SchedeDiLavoro_IdCliente",
                table: "SchedeDiLavoro");

            migrationBuilder.DropIndex(
                name: "IX_Clienti_CodiceCrm",
                table: "Clienti");

            migrationBuilder.DropIndex(
                name: "IX_Clienti_CodiceErp",
                table: "Clienti");

            migrationBuilder.DropIndex(
                name: "IX_Clienti_IdProprieta",
                table: "Clienti");

            migrationBuilder.DropIndex(
                name: "IX_Centri_CodiceCentro",
                table: "Centri");

            migrationBuilder.DropIndex(
                name: "IX_Centri_IdProprieta",
                table: "Centri");

            // Customer notes stored in this column are lost permanently. A later Up recreates the
            // column with '{}' in every row.
            migrationBuilder.DropColumn(
                name: "NoteCliente",
                table: "SchedeDiLavoro");

            // Restores the old column name and keeps the internal notes. This only works while no
            // column named Commento exists on SchedeDiLavoro.
            migrationBuilder.RenameColumn(
                name: "NoteInterne",
                table: "SchedeDiLavoro",
                newName: "Commento");

            // Drops the quantities of the work lines, which cannot be recovered.
            migrationBuilder.DropColumn(
                name: "Quantita",
                table: "Lavori");

            // Drops the unit prices of the work lines, which cannot be recovered.
            migrationBuilder.DropColumn(
                name: "PrezzoUnitario",
                table: "Lavori");
        }

        /// <summary>
        /// Describes the complete model as it stands after Up. It runs no SQL, and EF Core reads it
        /// as this migration's target model. Each Entity block names a CLR type by string and lists
        /// that type's columns, keys and indexes. Later blocks at the end add relationships to
        /// entities already described.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // IdentityByDefaultColumn would apply to integer keys generated on add, but every key
            // here is a Guid and none is marked ValueGeneratedOnAdd, so Id values come from the
            // application. PostgreSQL truncates identifiers beyond 63 bytes, so EF Core shortens
            // any generated name longer than that.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Addetto shows the column set shared by every aggregate below: creation, modification
            // and deletion audit columns plus a Version concurrency token. The comments here
            // explain those columns once for all the blocks.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
                {
                    // The key is a uuid supplied by the application, mapped to a column explicitly
                    // named Id.
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // varchar(50) makes PostgreSQL reject longer values. A 51-character surname
                    // fails the insert or update with a 'value too long' error rather than being
                    // cut.
                    b.Property<string>("Cognome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // The user who created the row is stored as a JSON document. IsRequired makes
                    // the column NOT NULL.
                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // timestamp with time zone stores an instant. PostgreSQL keeps no zone name
                    // with it, so the zone of the ZonedDateTime is not kept in the database
                    // itself.
                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    // A deletion flag only. Rows with it set stay in the table and in every index,
                    // unique ones included.
                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    // Although the type is optional, the column is NOT NULL, so an absent value
                    // has to be represented inside the JSON rather than as SQL NULL.
                    b.Property<Maybe<UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Unlike CreationDate, the deletion time is stored as jsonb rather than as a
                    // timestamp. Comparing it in SQL therefore means reading it out of the JSON.
                    b.Property<Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Plain uuid with no index and no foreign key in this model.
                    b.Property<Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // One-character code column. A second character is rejected by PostgreSQL.
                    b.Property<string>("Ruolo")
                        .IsRequired()
                        .HasColumnName("Ruolo")
                        .HasColumnType("character varying(1)")
                        .HasMaxLength(1);

                    // Also a single-character code, with the same length limit as Ruolo.
                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("character varying(1)")
                        .HasMaxLength(1);

                    // IsConcurrencyToken puts the loaded Version into the WHERE clause of EF
                    // Core's UPDATE and DELETE. If a row was read with Version 5 and someone else
                    // has since saved 6, the statement matches zero rows and
                    // DbUpdateConcurrencyException is thrown. The model doesn't mark Version as
                    // generated, so the application writes new values. numeric(20,0) holds up to
                    // 20 integer digits, enough for 18446744073709551615.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    // Primary key on Id, so PostgreSQL also creates a unique index on it.
                    b.HasKey("Id");

                    b.ToTable("Addetti");
                });

            // Centri rows carry an application code and a contact document next to the shared
            // audit columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Plain text with no length limit. Its index is not unique.
                    b.Property<string>("CodiceCentro")
                        .IsRequired()
                        .HasColumnName("CodiceCentro")
                        .HasColumnType("text");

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
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Contact details are held as a single NOT NULL JSON document.
                    b.Property<Recapito>("Recapito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // Together with the next HasIndex, this mirrors the two Centri indexes created
                    // in Up.
                    b.HasIndex("CodiceCentro");

                    b.HasIndex("IdProprieta");

                    b.ToTable("Centri");
                });

            // Clienti keeps both a B2B and a B2C registry column, both NOT NULL jsonb. Nothing in
            // the schema ties which of them holds data to the Tipo column.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Privacy acceptance is optional in the type but NOT NULL in the column, like
                    // every Maybe property here.
                    b.Property<Maybe<InformativaPrivacy>>("AccettazionePrivacy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // B2B registry data as JSON. Its presence is not checked against Tipo by the
                    // database.
                    b.Property<Maybe<AnagraficaClienteB2B>>("AnagraficaB2B")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // B2C registry data as JSON. Its presence is not checked against Tipo by the
                    // database.
                    b.Property<Maybe<AnagraficaClienteB2C>>("AnagraficaB2C")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // External CRM code kept as JSON and searched through the GIN index declared
                    // below.
                    b.Property<Maybe<CodiceEsterno>>("CodiceCrm")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<CodiceEsterno>>("CodiceErp")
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
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // At most three characters. The database does not restrict which codes are
                    // allowed.
                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("character varying(3)")
                        .HasMaxLength(3);

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // The gin annotation here matches the Npgsql:IndexMethod annotation on the
                    // CreateIndex calls in Up, so the model and the schema describe the same index
                    // type.
                    b.HasIndex("CodiceCrm")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("IdProprieta");

                    b.ToTable("Clienti");
                });

            // Per-centre configuration. There is no unique index on IdCentro, so the schema allows
            // several configurations for one centre.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneCentro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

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
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Both day counts are 32-bit integer columns, from -2147483648 to 2147483647.
                    // The schema sets no lower bound, so negative values are accepted.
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

            // Tyre brands have only a name besides the shared columns. The name has no index, so
            // duplicates are possible.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MarcaPneumatico", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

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
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("MarchePneumatici");
                });

            // MasterCheck keeps two tyre-check documents as jsonb. Its individual checks live as
            // rows in ControlliMasterCheck, linked by the relationship declared at the end.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<ControlloPneumatici>("ControlloPneumaticiInUso")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<ControlloPneumatici>("ControlloPneumaticiSmontati")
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

                    // Plain uuid pointing to a work card, with no index and no foreign key in this
                    // model.
                    b.Property<Guid>("IdSchedaDiLavoro")
                        .HasColumnName("IdSchedaDiLavoro")
                        .HasColumnType("uuid");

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

            // Check models keep Stato as unbounded text, unlike the one-character Stato of Addetti
            // and Ponti.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnName("Codice")
                        .HasColumnType("text");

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

                    // Describes the negative outcome as a required JSON document.
                    // ControlliMasterCheck has a column of the same type.
                    b.Property<EsitoNegativoModelloControlloMasterCheck>("EsitoNegativo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Describes the positive outcome as a required JSON document.
                    // ControlliMasterCheck has a matching column as well.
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
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    b.Property<string>("Stato")
                        .IsRequired()
                        .HasColumnName("Stato")
                        .HasColumnType("text");

                    // Up to 250 characters. Longer text is rejected by PostgreSQL.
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

            // A service model keeps its price as a plain number. IdCentro is optional and stored
            // as jsonb, so this table has no uuid column to index by centre.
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
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

                    // Optional centre reference stored as JSON. Filtering by centre means reading
                    // it out of the JSON.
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
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // numeric without precision or scale keeps the exact decimal that is written,
                    // with no rounding by the database. Compare the jsonb PrezzoUnitario of
                    // Lavori.
                    b.Property<decimal>("PrezzoUnitario")
                        .HasColumnName("PrezzoUnitario")
                        .HasColumnType("numeric");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("ModelliServizio");
                });

            // A service package lists its services inside one jsonb column rather than a join
            // table.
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
                        .HasColumnType("character varying(250)")
                        .HasMaxLength(250);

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
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // The ids in this JSON list are not foreign keys. The database neither checks
                    // that they exist nor removes them when a service model is deleted.
                    b.Property<IReadOnlyCollection<Identity>>("Servizi")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("PacchettiServizi");
                });

            // Ponti rows carry a name and a one-character Stato for a centre.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Ponte", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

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
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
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

            // Proprieta stores company name and VAT number as unbounded text, with no index and no
            // uniqueness.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<string>("CodiceProprieta")
                        .IsRequired()
                        .HasColumnName("CodiceProprieta")
                        .HasColumnType("text");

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

                    // No uniqueness constraint, so two rows may hold the same VAT number.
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

            // This block includes the renamed NoteInterne and the new NoteCliente column, matching
            // the changes made in Up.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Property and column are named AnalisiVeicolo while the stored type is
                    // IspezioneVeicolo. Both names have to stay in step with the entity.
                    b.Property<Maybe<IspezioneVeicolo>>("AnalisiVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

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
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<Guid>("IdCliente")
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid");

                    // The vehicle reference is optional jsonb with no index, while IdCentro and
                    // IdCliente are uuid columns with btree indexes.
                    b.Property<Maybe<Identity>>("IdVeicolo")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Matches the column added in Up, NOT NULL jsonb.
                    b.Property<Maybe<Note>>("NoteCliente")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // The former Commento column under its new name. Its stored values came
                    // through the rename unchanged.
                    b.Property<Maybe<Note>>("NoteInterne")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // These four HasIndex calls mirror the four SchedeDiLavoro indexes created in
                    // Up.
                    b.HasIndex("CodiceCrm")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("IdCentro");

                    b.HasIndex("IdCliente");

                    b.ToTable("SchedeDiLavoro");
                });

            // Check templates embed their whole list of checks in one jsonb column, whereas
            // MasterCheck keeps its checks as separate rows.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnName("Codice")
                        .HasColumnType("text");

                    // The complete collection is read and written as a single document, so
                    // changing one check rewrites the whole column.
                    b.Property<IReadOnlyCollection<ModelloControlloTemplateMasterCheck>>("Controlli")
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

            // Service-model templates belong to a centre through a uuid IdCentro and embed their
            // entries as jsonb.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateModelliServizi", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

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
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Embedded collection stored as one JSON document, read and written as a
                    // whole.
                    b.Property<IReadOnlyCollection<ModelloServizioTemplateModelliServizi>>("ModelliServizi")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("TemplateModelliServizi");
                });

            // API users carry login data, an optional centre and owner as jsonb, and a unique
            // Username.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.UtenteApi", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<bool>("Abilitato")
                        .HasColumnType("boolean");

                    b.Property<UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    // Culture name kept as free text. The database does not validate it.
                    b.Property<string>("Culture")
                        .IsRequired()
                        .HasColumnName("Culture")
                        .HasColumnType("text");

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
                        .HasColumnType("character varying(128)")
                        .HasMaxLength(128);

                    b.Property<string>("Email")
                        .IsRequired()
                        .HasColumnName("Email")
                        .HasColumnType("text");

                    // Optional centre scope stored as JSON, not indexed.
                    b.Property<Maybe<Identity>>("IdCentro")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Optional owner scope stored as JSON, not indexed.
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
                        .HasColumnName("Password")
                        .HasColumnType("text");

                    // Optional reset token kept as a NOT NULL JSON document, like the other Maybe
                    // properties.
                    b.Property<Maybe<ResetPasswordToken>>("ResetPasswordToken")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // LocalDateTime carries no zone or offset, unlike the ZonedDateTime audit
                    // columns, so this value alone does not fix an instant.
                    b.Property<Maybe<NodaTime.LocalDateTime>>("UltimoAccesso")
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

                    // Mirrors the unique index created in Up. Both must agree on IsUnique.
                    b.HasIndex("Username")
                        .IsUnique();

                    b.ToTable("UtentiApi");
                });

            // Vehicles carry external codes, optional driver, manager and details as jsonb, plus
            // plate and type as text.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Maybe<CodiceEsterno>>("CodiceCrm")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<CodiceEsterno>>("CodiceErp")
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

                    // Driver and Gestore are optional registry documents, NOT NULL in the column
                    // like every Maybe property.
                    b.Property<Maybe<AnagraficaPersona>>("Driver")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Maybe<AnagraficaGestore>>("Gestore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Guid>("IdCliente")
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid");

                    b.Property<Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<Maybe<InformazioniVeicolo>>("Informazioni")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Targa")
                        .IsRequired()
                        .HasColumnName("Targa")
                        .HasColumnType("text");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("text");

                    // Three-character customer type, the same width as Clienti.Tipo. Nothing in
                    // the schema keeps the two in step.
                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasColumnName("TipoCliente")
                        .HasColumnType("character varying(3)")
                        .HasMaxLength(3);

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    // These five HasIndex calls mirror the five Veicoli indexes created in Up.
                    b.HasIndex("CodiceCrm")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("CodiceErp")
                        .HasAnnotation("Npgsql:IndexMethod", "gin");

                    b.HasIndex("IdCliente");

                    b.HasIndex("IdProprieta");

                    b.HasIndex("Targa");

                    b.ToTable("Veicoli");
                });

            // A check row belonging to one MasterCheck. It has no audit or Version columns of its
            // own.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // The outcome is optional in the type but NOT NULL in the column, like every
                    // Maybe property here.
                    b.Property<Maybe<EsitoControlloMasterCheck>>("Esito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Foreign key column to MasterCheck. A Guid is non-nullable, so every check
                    // belongs to a parent.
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

                    b.HasIndex("MasterCheckId");

                    b.ToTable("ControlliMasterCheck");
                });

            // A work line belonging to one SchedaDiLavoro. This block is where the new Quantita
            // and PrezzoUnitario columns appear.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Maybe<CodiceEsterno>>("CodiceEsterno")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Unlike SchedeDiLavoro, the column of Lavori is still called Commento.
                    b.Property<Maybe<Note>>("Commento")
                        .IsRequired()
                        .HasColumnType("jsonb");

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

                    b.Property<string>("Origine")
                        .IsRequired()
                        .HasColumnName("Origine")
                        .HasColumnType("text");

                    // Matches the column added in Up. Existing rows hold '{}' from its default.
                    b.Property<Maybe<Importo>>("PrezzoUnitario")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Matches the quantity column added in Up, with '{}' in existing rows.
                    b.Property<Maybe<Quantita>>("Quantita")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // Foreign key column to SchedeDiLavoro, indexed below.
                    b.Property<Guid>("SchedaDiLavoroId")
                        .HasColumnType("uuid");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnName("Tipo")
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.HasIndex("SchedaDiLavoroId");

                    b.ToTable("Lavori");
                });

            // EF Core merges this second block with the earlier ControlloMasterCheck block, adding
            // only the relationship. HasOne with null gives the check no navigation back to its
            // parent, while WithMany exposes the Controlli collection on MasterCheck. Cascade
            // means deleting a MasterCheck row deletes its checks in the database too. Setting its
            // Deleted flag does not delete them.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
                        .WithMany("Controlli")
                        .HasForeignKey("MasterCheckId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Deleting a SchedeDiLavoro row removes its Lavori rows through ON DELETE CASCADE.
            // IsRequired keeps SchedaDiLavoroId NOT NULL, so a work line cannot exist without its
            // card.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
                {
                    b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
                        .WithMany("Lavori")
                        .HasForeignKey("SchedaDiLavoroId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
        }
    }
}
