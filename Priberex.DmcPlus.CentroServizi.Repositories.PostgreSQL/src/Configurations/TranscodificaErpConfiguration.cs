using Priberex.DddInfrastructure.EF.Defaults;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

/// <summary>
/// Classe di configurazione per TranscodificaErp per Entity Framework
/// </summary>
internal sealed class TranscodificaErpConfiguration : AggregateRootConfiguration<TranscodificaErp>
{
    /// <summary>
    /// Configura il mapping ORM
    /// </summary>
    /// <param name="builder">Builder per mapping</param>
    public override void Configure(EntityTypeBuilder<TranscodificaErp> builder)
    {
        // Uses the plain aggregate-root base, so this table carries no audit columns.
        base.Configure(builder);

        // Each row translates one ERP value into the matching DMC value for a given ERP name and
        // data type; values are limited to 128 characters.
        builder.ToTable("TranscodificheErp");

        // Configura come utilizzare le proprietà in DB
        builder.Property(x => x.NomeErp)
            .HasMaxLength(50);

        // Configura come utilizzare le proprietà in DB
        builder.Property(x => x.TipoDato)
            .HasMaxLength(512);

        // Configura come utilizzare le proprietà in DB
        builder.Property(x => x.ValoreErp)
            .HasMaxLength(128);

        // Configura come utilizzare le proprietà in DB
        builder.Property(x => x.ValoreDmc)
            .HasMaxLength(128);
    }
}
