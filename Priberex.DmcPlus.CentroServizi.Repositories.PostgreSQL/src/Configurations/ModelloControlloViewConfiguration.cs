/*
 * Maps the ModelloControlloView query model onto the ViewModelliControlli view, converting only Id
 * and IdTemplateMasterCheck between Identity and its stored Value. Other members follow EF
 * conventions.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class ModelloControlloViewConfiguration : IEntityTypeConfiguration<ModelloControlloView>
{
    public void Configure(EntityTypeBuilder<ModelloControlloView> builder)
    {
        builder.ToView("ViewModelliControlli");

        builder.Property(x => x.Id)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName("Id");
        // No IsRequired is set on either identifier, so their nullability follows EF conventions
        // for their types.
        builder.Property(x => x.IdTemplateMasterCheck)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName("IdTemplateMasterCheck");
    }
}
