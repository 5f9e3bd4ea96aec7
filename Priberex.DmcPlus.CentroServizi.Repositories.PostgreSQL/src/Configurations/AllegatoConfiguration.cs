/*
 * Maps the Allegato aggregate to the Allegati table, extending the base audited-root mapping with
 * one column that holds AggregateId as its raw identity value.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL.Defaults;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

internal class AllegatoConfiguration : AuditedAggregateRootConfiguration<Allegato>
{
    public override void Configure(EntityTypeBuilder<Allegato> builder)
    {
        base.Configure(builder);

        builder.ToTable("Allegati");

        // There is no IsRequired here, so the column's nullability follows the property's CLR
        // type.
        builder
            .Property(x => x.AggregateId)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName(nameof(Allegato.AggregateId));
    }
}
