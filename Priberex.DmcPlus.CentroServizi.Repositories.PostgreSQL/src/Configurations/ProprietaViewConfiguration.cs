/*
 * Maps the read-only ProprietaView model onto the ViewProprieta database view, converting its
 * Identity key to and from its raw Value.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class ProprietaViewConfiguration : IEntityTypeConfiguration<ProprietaView>
{
    public void Configure(EntityTypeBuilder<ProprietaView> builder)
    {
        builder.ToView("ViewProprieta");
        builder.Property(x => x.Id)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName("Id")
            .IsRequired();
    }
}
