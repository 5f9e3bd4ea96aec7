/*
 * Maps the MarcaPneumatico aggregate onto the MarchePneumatici table, on top of the audited base
 * mapping, and limits the brand name to 50 characters.
 */
using Priberex.DddInfrastructure.EF.PostgreSQL.Defaults;

using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class MarcaPneumaticoConfiguration : AuditedAggregateRootConfiguration<MarcaPneumatico>
{
    public override void Configure(EntityTypeBuilder<MarcaPneumatico> builder)
    {
        base.Configure(builder);

        builder.ToTable("MarchePneumatici");

        // Matches the 50-character limit on NomeMarca in the tyre view mapping.
        builder
            .Property(x => x.Nome)
            .HasMaxLength(50);
    }
}
