/*
 * Moves the Veicoli table from the y16 schema to one without the customer and property identifier
 * columns, with mandatory plate and customer-type text columns. Up drops IdCliente and
 * IdProprieta, then sets TipoCliente and Targa to NOT NULL. Down runs the same steps in reverse
 * order: it relaxes the two columns, then re-adds the two uuid columns empty. BuildTargetModel
 * records the Veicolo entity as it stands after Up, with Targa and TipoCliente as plain string
 * properties rather than owned types.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// EF Core applies migrations in id order, and this id sorts after the y15 and y16 ids, so it
    /// runs once the rename and the empty step are in place.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20200811161816_y17")]
    public class AlterVeicoloTargaAndTipoClienteColumns : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored IdCliente value. Down only re-creates the
            // column, so after a rollback it is null on every row.
            migrationBuilder.DropColumn("IdCliente", "Veicoli");
            migrationBuilder.DropColumn("IdProprieta", "Veicoli");
            // With NOT NULL, PostgreSQL rejects the ALTER if any existing row still holds null in
            // the column, so those rows must be filled before Up runs. The old* arguments describe
            // the nullable text column being replaced.
            migrationBuilder.AlterColumn<string>("TipoCliente", "Veicoli", nullable: false, oldClrType: typeof(string), oldType: "text", oldNullable: true);
            migrationBuilder.AlterColumn<string>("Targa", "Veicoli", nullable: false, oldClrType: typeof(string), oldType: "text", oldNullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down relaxes the columns back to nullable text before the dropped uuid columns come
            // back, which mirrors the order of Up.
            migrationBuilder.AlterColumn<string>("TipoCliente", "Veicoli", "text", nullable: true, oldClrType: typeof(string));
            migrationBuilder.AlterColumn<string>("Targa", "Veicoli", "text", nullable: true, oldClrType: typeof(string));
            // The column returns as nullable uuid because there is no value to put into the
            // existing rows.
            migrationBuilder.AddColumn<System.Guid>("IdCliente", "Veicoli", "uuid", nullable: true);
            migrationBuilder.AddColumn<System.Guid>("IdProprieta", "Veicoli", "uuid", nullable: true);
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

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

                b.Property<Priberex.DddInfrastructure.Core.UserInfo>("LastModifiedBy")
                    .IsRequired()
                    .HasColumnType("jsonb");

                b.Property<NodaTime.ZonedDateTime>("LastModifiedDate")
                    .HasColumnType("timestamp with time zone");

                // Targa is now a direct string property on the Targa column, matching the NOT NULL
                // text column set in Up.
                b.Property<string>("Targa")
                    .IsRequired()
                    .HasColumnName("Targa")
                    .HasColumnType("text");

                b.Property<string>("TipoCliente")
                    .IsRequired()
                    .HasColumnName("TipoCliente")
                    .HasColumnType("text");

                // Version is a concurrency token, so EF adds its expected value to the WHERE
                // clause of updates and deletes. numeric(20,0) holds up to twenty digits with no
                // fraction.
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                // No IdCliente or IdProprieta property appears here, which matches the two columns
                // dropped in Up.
                b.ToTable("Veicoli");
            });
        }
    }
}
