/*
 * Configures PneumaticoVenduto on top of PneumaticoBaseConfiguration and stores it in the
 * PneumaticiVenduti table, adding the IdLavoro identity column.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations
{
    internal class PneumaticoVendutoConfiguration : PneumaticoBaseConfiguration<PneumaticoVenduto>
    {
        public override void Configure(EntityTypeBuilder<PneumaticoVenduto> builder)
        {
            base.Configure(builder);
            builder.ToTable("PneumaticiVenduti");

            // IdLavoro is written as its Value and rebuilt with Identity.From. It is not marked
            // required.
            builder.Property(x => x.IdLavoro)
                .HasConversion(x => x.Value, x => Identity.From(x))
                .HasColumnName("IdLavoro");
        }
    }
}
