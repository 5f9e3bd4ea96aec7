using Priberex.DddInfrastructure.EF.PostgreSQL.Defaults;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

/// <summary>
/// Classe di configurazione per TipoAlimentazione per Entity Framework
/// </summary>
public sealed class TipoAlimentazioneConfiguration : AuditedAggregateRootConfiguration<TipoAlimentazione>
{
    /// <summary>
    /// Configura il mapping ORM
    /// </summary>
    /// <param name="builder">Builder per mapping</param>
    public override void Configure(EntityTypeBuilder<TipoAlimentazione> builder)
    {
        // Runs the audited-root mapping before adding this table's columns.
        base.Configure(builder);

        // Fuel codes longer than ten characters and descriptions over fifty are rejected by the
        // column lengths.
        builder.ToTable("TipiAlimentazione");

        // Configura come utilizzare le proprietà in DB
        builder.Property(x => x.Codice)
            .HasMaxLength(10);

        // Configura come utilizzare le proprietà in DB
        builder.Property(x => x.Descrizione)
            .HasMaxLength(50);
    }
}
