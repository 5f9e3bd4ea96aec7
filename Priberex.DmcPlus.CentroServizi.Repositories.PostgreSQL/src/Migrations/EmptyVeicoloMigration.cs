/*
 * Adds a migration step whose Up and Down change nothing in the database, so applying or reverting
 * it only adds or removes its row in the EF migrations history. Its content is BuildTargetModel.
 * That method first declares the scalar and jsonb properties of Veicolo. A second Entity call on
 * the same type then adds four owned types that share the Veicoli table and the Id key. The
 * snapshot keeps IdCliente, IdProprieta, Targa and TipoCliente as owned value objects, and the y17
 * step later replaces them with plain columns or drops them.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <summary>
    /// The id sorts between the y15 rename and the y17 alteration, so EF applies this step in that
    /// position.
    /// </summary>
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20200811154535_y16")]
    public class EmptyVeicoloMigration : Migration
    {
        /// <summary>
        /// The target model below is identical to the one in the y15 migration, so there is no
        /// schema difference for Up or Down to apply.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
        
        /// <summary>
        /// Describes the model that the database matches once this step is applied.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // New key columns default to identity-by-default generation. Identifiers are capped at
            // 63 characters, the PostgreSQL limit, which EF respects when it generates names.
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

                // PostgreSQL's timestamp with time zone stores an instant, not the zone name.
                b.Property<NodaTime.ZonedDateTime>("CreationDate")
                    .HasColumnType("timestamp with time zone");

                b.Property<bool>("Deleted")
                    .HasColumnType("boolean");

                // Because of IsRequired, the jsonb column is NOT NULL in the model, even though
                // the property type is a Maybe.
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

                // EF compares this token on every update and delete of a Veicolo row, so
                // concurrent writers cannot silently overwrite each other.
                b.Property<decimal>("Version")
                    .IsConcurrencyToken()
                    .HasColumnType("numeric(20,0)");

                b.HasKey("Id");

                b.ToTable("Veicoli");
            });
            
            // A second Entity call with the same type name configures the same entity again rather
            // than creating a new one. It adds the owned navigations to the Veicolo definition
            // above.
            modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
            {
                // The owned Identity shares the Veicoli row. VeicoloId is both its key and its
                // link to the owner, and its Value property is stored in the IdCliente column.
                b.OwnsOne("Priberex.DddInfrastructure.Core.Identity", "IdCliente", b1 =>
                {
                    b1.Property<System.Guid>("VeicoloId")
                        .HasColumnType("uuid");

                    b1.Property<System.Guid>("Value")
                        .HasColumnName("IdCliente")
                        .HasColumnType("uuid");

                    b1.HasKey("VeicoloId");
                    
                    b1.ToTable("Veicoli");

                    // WithOwner(null) links back to Veicolo without a navigation on the owned
                    // side. HasForeignKey makes VeicoloId the reference to the owner's Id.
                    b1.WithOwner(null)
                        .HasForeignKey("VeicoloId");
                });

                // IdProprieta follows the same pattern, with its Value stored in the IdProprieta
                // column.
                b.OwnsOne("Priberex.DddInfrastructure.Core.Identity", "IdProprieta", b1 =>
                {
                    b1.Property<System.Guid>("VeicoloId")
                        .HasColumnType("uuid");

                    b1.Property<System.Guid>("Value")
                        .HasColumnName("IdProprieta")
                        .HasColumnType("uuid");

                    b1.HasKey("VeicoloId");
                    
                    b1.ToTable("Veicoli");

                    b1.WithOwner(null)
                        .HasForeignKey("VeicoloId");
                });

                // Valore is required and named Targa, so the plate lives in a NOT NULL text column
                // on Veicoli itself.
                b.OwnsOne("Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.Targa", "Targa", b1 =>
                {
                    b1.Property<System.Guid>("VeicoloId")
                        .HasColumnType("uuid");

                    b1.Property<string>("Valore")
                        .IsRequired()
                        .HasColumnName("Targa")
                        .HasColumnType("text");

                    b1.HasKey("VeicoloId");
                    
                    b1.ToTable("Veicoli");

                    b1.WithOwner(null)
                        .HasForeignKey("VeicoloId");
                });

                // Codice is stored the same way, in the TipoCliente column.
                b.OwnsOne("Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.TipoCliente", "TipoCliente", b1 =>
                {
                    b1.Property<System.Guid>("VeicoloId")
                        .HasColumnType("uuid");

                    b1.Property<string>("Codice")
                        .IsRequired()
                        .HasColumnName("TipoCliente")
                        .HasColumnType("text");

                    b1.HasKey("VeicoloId");
                    
                    b1.ToTable("Veicoli");

                    b1.WithOwner(null)
                        .HasForeignKey("VeicoloId");
                });
            });
        }
    }
}
