/*
 * Maps the CentroView query type onto the ViewCentri database view. Since ToView is used, EF Core
 * excludes the view from migrations, so it must be created separately.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class CentroViewConfiguration : IEntityTypeConfiguration<CentroView>
{
    public void Configure(EntityTypeBuilder<CentroView> builder)
    {
        builder.ToView("ViewCentri");

        // Id, the key by EF naming convention, is stored as its raw Value and is non-null.
        builder.Property(x => x.Id)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName(nameof(CentroView.Id))
            .IsRequired();
    }
}
