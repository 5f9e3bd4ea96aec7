/*
 * Maps the LavoroAddizionale entity onto the LavoriAddizionali table. It reuses every column
 * mapping from LavoroBaseConfiguration and adds only the required IdProblemaRilevato identity
 * column.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class LavoroAddizionaleConfiguration : LavoroBaseConfiguration<LavoroAddizionale>
{
    public LavoroAddizionaleConfiguration()
    {
    }

    public override void Configure(EntityTypeBuilder<LavoroAddizionale> builder)
    {
        // The shared mappings are applied first, and the table name and extra column set
        // afterwards are layered on top of them.
        base.Configure(builder);
        builder.ToTable(@"LavoriAddizionali");
        // The column stores the identity's Value, and Identity.From rebuilds the identity when a
        // row is read.
        builder.Property(x => x.IdProblemaRilevato)
               .HasConversion(x => x.Value, x => Identity.From(x))
               .HasColumnName(@"IdProblemaRilevato")
               .IsRequired();
    }
}
