/*
 * Maps the FaqView query model onto the ViewFaqs view, converting Id through Identity.From and
 * setting the column type of Links and Categorie with HasJsonbColumnType.
 */
namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations
{
    using Priberex.DddInfrastructure.Core;
    using Priberex.DddInfrastructure.EF.PostgreSQL;
    using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata.Builders;

    /// <summary>
    /// Models the <see cref="FaqViewConfiguration"/> type.
    /// </summary>
    internal class FaqViewConfiguration : IEntityTypeConfiguration<FaqView>
    {
        /// <inheritdoc cref="IEntityTypeConfiguration{TEntity}.Configure(EntityTypeBuilder{TEntity})" />
        public void Configure(EntityTypeBuilder<FaqView> builder)
        {
            // As a view mapping, ViewFaqs is left untouched by migrations; it must expose an Id
            // column and one column for each other mapped property, named by convention.
            builder.ToView("ViewFaqs");

            builder.Property(x => x.Id)
                   .HasConversion(x => x.Value, x => Identity.From(x))
                   .HasColumnName(nameof(FaqView.Id));

            builder.Property(x => x.Links)
                   .HasJsonbColumnType();

            builder.Property(x => x.Categorie)
                   .HasJsonbColumnType();
        }
    }
}
