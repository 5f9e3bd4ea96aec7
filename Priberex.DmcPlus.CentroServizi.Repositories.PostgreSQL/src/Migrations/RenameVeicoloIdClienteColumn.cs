/*
 * Renames the Veicoli column that holds the owned customer identity from IdCliente_Value to
 * IdCliente, matching the explicit column name the model gives that value. Up performs this single
 * rename and Down renames it back, so the stored uuids survive in both directions.
 * BuildTargetModel describes Veicolo after the rename: first its plain properties, then owned
 * Identity, Targa and TipoCliente types whose values sit in Veicoli columns keyed by the vehicle
 * Id. This id is the earliest of the three, so the y16 and y17 steps build on the schema it
 * leaves.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// The numeric prefix of the id decides the order, which places this step before the empty y16
    /// migration.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20200811154500_y15")]
    public class RenameVeicoloIdClienteColumn : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // IdCliente_Value follows EF's default naming for owned columns: navigation name,
            // underscore, property name. A rename keeps the existing uuids, whereas dropping and
            // re-adding the column would lose them.
            migrationBuilder.RenameColumn("IdCliente_Value", "Veicoli", "IdCliente");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down restores the old name exactly, so Up and Down can be applied in turn without
            // losing data.
            migrationBuilder.RenameColumn("IdCliente", "Veicoli", "IdCliente_Value");
        }
        
        /// <summary>
        /// Describes the model that the database matches once Up has run, including the new
        /// IdCliente column name.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.6")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);
            
            // The first pass configures the scalar and jsonb properties, the Id key and the table
            // name.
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

                // CreationDate and LastModifiedDate are not marked required, but their value types
                // already make them non-nullable.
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

                // Version doubles as the optimistic concurrency check for every write to a Veicolo
                // row.
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("Veicoli");
            });
            
            // This second pass over the same entity name adds the owned navigations, and EF merges
            // it with the first pass into a single Veicolo type.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
            {
                b.OwnsOne("Priberex.DddInfrastructure.Core.Identity", "IdCliente", b1 =>
                {
                    b1.Property<System.Guid>("VeicoloId")
                        .HasColumnType("uuid");

                    // This explicit column name is what the rename in Up serves. Without it, EF
                    // would expect the column IdCliente_Value.
                    b1.Property<System.Guid>("Value")
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid");

                    b1.HasKey("VeicoloId");
                    
                    b1.ToTable("Veicoli");

                    b1.WithOwner(null)
                        .HasForeignKey("VeicoloId");
                });

                b.OwnsOne("Priberex.DddInfrastructure.Core.Identity", "IdProprieta", b1 =>
                {
                    b1.Property<System.Guid>("VeicoloId")
                        .HasColumnType("uuid");

                    // IdProprieta's Value maps to the IdProprieta column, which this migration
                    // leaves unchanged.
                    b1.Property<System.Guid>("Value")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b1.HasKey("VeicoloId");
                    
                    b1.ToTable("Veicoli");

                    b1.WithOwner(null)
                        .HasForeignKey("VeicoloId");
                });

                b.OwnsOne("Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Targa", "Targa", b1 =>
                {
                    b1.Property<System.Guid>("VeicoloId")
                        .HasColumnType("uuid");

                    // The plate is required text in the Targa column and shares the row through
                    // VeicoloId.
                    b1.Property<string>("Valore")
                        .IsRequired()
                        .HasColumnName("Targa")
                        .HasColumnType("text");

                    b1.HasKey("VeicoloId");
                    
                    b1.ToTable("Veicoli");

                    b1.WithOwner(null)
                        .HasForeignKey("VeicoloId");
                });

                b.OwnsOne("Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.TipoCliente", "TipoCliente", b1 =>
                {
                    b1.Property<System.Guid>("VeicoloId")
                        .HasColumnType("uuid");

                    // Codice maps to the TipoCliente column under the same shared-key arrangement.
                    b1.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnName("TipoCliente")
                        .HasColumnType("text");

                    b1.HasKey("VeicoloId");
                    
                    b1.ToTable("Veicoli");

                    // Each owned type's VeicoloId refers to the owning Veicolo's key. All four
                    // owned types map to the Veicoli table, so their values live and disappear
                    // with the vehicle's row.
                    b1.WithOwner(null)
                        .HasForeignKey("VeicoloId");
                });
            });
        }
    }
}
