/*
 * Maps the audited Proprieta aggregate to the Proprieta table. Each of its three value objects
 * becomes one required string column, written from Codice or Valore and rebuilt on read by that
 * type's Parse method.
 */
using Priberex.DddInfrastructure.EF.PostgreSQL.Defaults;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class ProprietaConfiguration : AuditedAggregateRootConfiguration<Proprieta>
{
    public override void Configure(EntityTypeBuilder<Proprieta> builder)
    {
        // Applies the AuditedAggregateRootConfiguration setup before the table name and the
        // property columns.
        base.Configure(builder);
        builder.ToTable("Proprieta");
        builder.Property(x => x.CodiceProprieta)
            .HasConversion(x => x.Codice, x => CodiceProprieta.Parse(x))
            .HasColumnName("CodiceProprieta")
            .IsRequired();
        builder.Property(x => x.RagioneSociale)
            .HasConversion(x => x.Valore, x => RagioneSociale.Parse(x))
            .HasColumnName("RagioneSociale")
            .IsRequired();
        builder.Property(x => x.PartitaIva)
            .HasConversion(x => x.Valore, x => PartitaIva.Parse(x))
            .HasColumnName("PartitaIva")
            .IsRequired();
    }
}
