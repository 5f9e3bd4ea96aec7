/*
 * Configures EF Core storage of the Faq aggregate in the Faqs table, on top of the audited
 * aggregate-root mapping that the base class supplies.
 */
namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations
{
    using Priberex.DddInfrastructure.Core;
    using Priberex.DddInfrastructure.EF.PostgreSQL;
    using Priberex.DddInfrastructure.EF.PostgreSQL.Defaults;
    using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata.Builders;

    /// <summary>
    /// Models the <see cref="FaqConfiguration"/> type.
    /// </summary>
    internal class FaqConfiguration : AuditedAggregateRootConfiguration<Faq>
    {
        /// <inheritdoc cref="IEntityTypeConfiguration{TEntity}.Configure(EntityTypeBuilder{TEntity})" />
        public override void Configure(EntityTypeBuilder<Faq> builder)
        {
            // Runs first so that the settings below, applied later on the same builder, take
            // precedence over any that the base sets for the same facets.
            base.Configure(builder);

            builder.ToTable("Faqs");

            builder.Property(x => x.Titolo)
                   .HasMaxLength(100);

            builder.Property(x => x.DataInizioPubblicazione)
                   .HasJsonbColumnType();

            builder.Property(x => x.DataFinePubblicazione)
                   .HasJsonbColumnType();

            // Links and IdsCategorie, like the two publication dates, get no converter here;
            // HasJsonbColumnType alone shapes their columns.
            builder.Property(x => x.Links)
                   .HasJsonbColumnType();

            builder.Property(x => x.IdsCategorie)
                   .HasJsonbColumnType();
        }
    }
}
