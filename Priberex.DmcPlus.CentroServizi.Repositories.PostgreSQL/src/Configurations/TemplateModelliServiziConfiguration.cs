/*
 * Maps the TemplateModelliServizi aggregate onto the TemplateModelliServizi table, on top of the
 * audited mapping from the base class. IdCentro is stored as its raw Value and rebuilt with
 * Identity.From, and Modelli is mapped through HasJsonbColumnType.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DddInfrastructure.EF.PostgreSQL.Defaults;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.Infrastructure.Services;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class TemplateModelliServiziConfiguration : AuditedAggregateRootConfiguration<TemplateModelliServizi>
{
    public override void Configure(EntityTypeBuilder<TemplateModelliServizi> builder)
    {
        // This call comes before the table and property settings, so those settings take
        // precedence over anything the base sets for the same members.
        base.Configure(builder);

        builder.ToTable("TemplateModelliServizi");

        builder.Property(x => x.IdCentro)
            .HasColumnName("IdCentro")
            .HasConversion(x => x.Value, x => Identity.From(x))
            .IsRequired(true);

        builder
            .Property(x => x.Modelli)
            .HasJsonbColumnType();
    }
}
