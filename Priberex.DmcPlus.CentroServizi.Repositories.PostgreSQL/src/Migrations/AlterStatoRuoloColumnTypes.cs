/*
 * An Entity Framework Core migration for PostgreSQL that narrows three single-letter code columns,
 * Stato on Ponti and Stato and Ruolo on Addetti, from unbounded text to character varying(1). Up
 * applies the narrowing and Down widens the same three columns back to text, so each operation in
 * one method has an exact counterpart in the other. BuildTargetModel records the whole model as it
 * stands once Up has run. EF Core compares that model with the model the context builds at run
 * time when it works out the next migration.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to CentroServiziDbContext so the tools only pick
    /// it up for that context. The Migration attribute gives the id that EF Core stores in its
    /// history table once the migration is applied; migrations run in the sort order of these ids.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20200812094921_y23")]
    public class AlterStatoRuoloColumnTypes : Migration
    {
        /// <summary>
        /// Each AlterColumn becomes an ALTER TABLE … ALTER COLUMN statement. The calls touch
        /// separate columns, so their order does not matter. If any existing value is longer than
        /// one character, PostgreSQL rejects the type change and Up fails; the data has to be
        /// shortened before it runs.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // maxLength: 1 with no explicit type makes Npgsql emit character varying(1). oldType
            // "text" describes the column as it was before this step. nullable: false matches the
            // earlier non-null setting, so only the type changes.
            migrationBuilder.AlterColumn<string>(
                name: "Stato",
                table: "Ponti",
                maxLength: 1,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "text");

            // Same narrowing as Ponti.Stato, applied to the Stato column of Addetti; after Up both
            // Stato columns share the character varying(1) type.
            migrationBuilder.AlterColumn<string>(
                name: "Stato",
                table: "Addetti",
                maxLength: 1,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "text");

            // Ruolo on Addetti is narrowed the same way, so a role code also holds at most one
            // character once Up has run.
            migrationBuilder.AlterColumn<string>(
                name: "Ruolo",
                table: "Addetti",
                maxLength: 1,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "text");
        }

        /// <summary>
        /// Down reverses Up column by column. Widening to text cannot fail on length, so Down works
        /// whatever one-character data is stored. oldMaxLength: 1 records the narrowed state that
        /// Down starts from.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // type is named explicitly as text because leaving out maxLength alone would let the
            // provider choose the default string type rather than state it.
            migrationBuilder.AlterColumn<string>(
                name: "Stato",
                table: "Ponti",
                type: "text",
                nullable: false,
                oldClrType: typeof(string),
                oldMaxLength: 1);

            // Restores Addetti.Stato to text, mirroring the second step of Up.
            migrationBuilder.AlterColumn<string>(
                name: "Stato",
                table: "Addetti",
                type: "text",
                nullable: false,
                oldClrType: typeof(string),
                oldMaxLength: 1);

            // Restores Addetti.Ruolo to text, mirroring the third step of Up.
            migrationBuilder.AlterColumn<string>(
                name: "Ruolo",
                table: "Addetti",
                type: "text",
                nullable: false,
                oldClrType: typeof(string),
                oldMaxLength: 1);
        }

        /// <summary>
        /// The snapshot written here must match the model the context builds at run time after this
        /// migration. If it drifts, for example if a column length here differs from the entity
        /// configuration, the next scaffolded migration will contain spurious AlterColumn calls.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // IdentityByDefaultColumn makes identity the default way keys are generated on
            // PostgreSQL. 63 is PostgreSQL's limit on identifier length, which EF Core uses when
            // it shortens long constraint and index names.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Addetto maps to the Addetti table. Its Ruolo and Stato properties further down show
            // the one-character length that Up applies.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // Cognome and Nome are capped at 50 characters both in the column type and in
                    // HasMaxLength, so the database type and the model's length rule agree.
                    b.Property<string>("Cognome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // The audit properties (CreatedBy, LastModifiedBy and the Maybe-wrapped
                    // DeletedBy and DeletedDate) are stored as jsonb documents rather than spread
                    // over columns. IsRequired means the column itself is never null, even when
                    // the Maybe holds no value.
                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("CreatedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // CreationDate and LastModifiedDate are NodaTime ZonedDateTime values stored
                    // as timestamp with time zone.
                    b.Property<NodaTime.ZonedDateTime>("CreationDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("Deleted")
                        .HasColumnType("boolean");

                    // DeletedBy and DeletedDate are filled in alongside the Deleted flag; rows are
                    // marked as deleted rather than removed.
                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>("DeletedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>("DeletedDate")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<System.Guid>("IdCentro")
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // Ruolo and Stato name their columns explicitly and are limited to one
                    // character; this snapshot entry is the state that the Up method brings the
                    // database to.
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

                    // Version is a concurrency token. EF Core adds it to the WHERE clause of
                    // updates and deletes, so a row changed in the meantime affects zero rows and
                    // raises a concurrency exception. numeric(20,0) holds up to 20 whole digits
                    // with no fraction, enough for any unsigned 64-bit value.
                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Addetti");
                });

            // Centro maps to Centri and is keyed by Id. IdProprieta is kept as a plain uuid
            // column; this snapshot declares no foreign key or navigation to Proprieta.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    // CodiceCentro stays unbounded text; this migration leaves its type unchanged.
                    b.Property<string>("CodiceCentro")
                        .IsRequired()
                        .HasColumnName("CodiceCentro")
                        .HasColumnType("text");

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
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // The Recapito value object is stored whole as a required jsonb document.
                    b.Property<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Recapito>("Recapito")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    b.HasKey("Id");

                    b.ToTable("Centri");
                });

            // Ponte maps to Ponti and carries IdCentro as a plain uuid without a declared
            // relationship.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Ponte", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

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
                        .HasColumnName("IdCentro")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    // Stato here is the Ponti column narrowed in the first step of Up.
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

            // Proprieta maps to a table of the same name. Its codes and names are required,
            // unbounded text columns.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<string>("CodiceProprieta")
                        .IsRequired()
                        .HasColumnName("CodiceProprieta")
                        .HasColumnType("text");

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

            // Veicolo maps to Veicoli. Its optional value objects, CodiceErp, Driver and Gestore,
            // are each wrapped in Maybe and stored as required jsonb, following the same pattern
            // as the audit fields.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
                {
                    b.Property<System.Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CodiceEsterno>>("CodiceErp")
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

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaPersona>>("Driver")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<Priberex.DddInfrastructure.Core.Maybe<Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaGestore>>("Gestore")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    // IdCliente and IdProprieta are plain uuid columns; no relationship is
                    // declared for them in this snapshot.
                    b.Property<System.Guid>("IdCliente")
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid");

                    b.Property<System.Guid>("IdProprieta")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                        .HasColumnType("timestamp with time zone");

                    // Targa and TipoCliente remain unbounded text; only the three columns altered
                    // in Up carry a length limit in this migration.
                    b.Property<string>("Targa")
                        .IsRequired()
                        .HasColumnName("Targa")
                        .HasColumnType("text");

                    b.Property<string>("TipoCliente")
                        .IsRequired()
                        .HasColumnName("TipoCliente")
                        .HasColumnType("text");

                    b.Property<decimal>("Version")
                        .IsConcurrencyToken()
                        .HasColumnType("numeric(20,0)");

                    // Every entity in this snapshot uses its Guid Id as the only primary key.
                    // Because the keys are uuid, the identity value-generation default set above
                    // does not apply to them.
                    b.HasKey("Id");

                    b.ToTable("Veicoli");
                });
        }
    }
}
