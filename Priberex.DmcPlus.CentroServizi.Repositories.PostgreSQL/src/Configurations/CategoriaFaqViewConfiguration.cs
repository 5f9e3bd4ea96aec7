/*
 * Maps the read-only CategoriaFaqView query type onto the ViewCategorieFaq database view. Because
 * ToView is used, EF Core leaves the view out of migrations, so it must already exist.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

internal class CategoriaFaqViewConfiguration : IEntityTypeConfiguration<CategoriaFaqView>
{
    public void Configure(EntityTypeBuilder<CategoriaFaqView> builder)
    {
        builder.ToView("ViewCategorieFaq");

        // Id, which EF takes as the key by naming convention, is stored as its raw Value.
        builder.Property(x => x.Id)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName(nameof(CategoriaFaqView.Id));
    }
}
