/*
 * Maps the LetturaFaq aggregate to the LettureFaq table after the shared aggregate-root settings,
 * storing its centre and FAQ identities as primitive values.
 */
namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

using DddInfrastructure.Core;
using DddInfrastructure.EF.Defaults;
using DddInfrastructure.EF.PostgreSQL;
using DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

internal class LetturaFaqConfiguration : AggregateRootConfiguration<LetturaFaq>
{
   public override void Configure(EntityTypeBuilder<LetturaFaq> builder)
   {
      base.Configure(builder);

      builder.ToTable("LettureFaq");
      // Both identities are written as their Value and rebuilt with Identity.From on read, under
      // explicit column names.
      builder.Property(x => x.IdCentro).HasConversion(x => x.Value, x => Identity.From(x)).HasColumnName("IdCentro");
      builder.Property(x => x.IdFaq).HasConversion(x => x.Value, x => Identity.From(x)).HasColumnName("IdFaq");
   }
}
