/*
 * Maps the CategoriaFaq aggregate to the CategorieFaq table. The name is capped at 50 characters,
 * and both colours are stored as their Valore strings.
 */
using Priberex.DddInfrastructure.EF.PostgreSQL.Defaults;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

internal class CategoriaFaqConfiguration : AuditedAggregateRootConfiguration<CategoriaFaq>
{
    public override void Configure(EntityTypeBuilder<CategoriaFaq> builder)
    {
        base.Configure(builder);

        builder.ToTable("CategorieFaq");

        builder
            .Property(x => x.Nome)
            .HasMaxLength(50);

        // Colours are written as Valore and rebuilt through ColoreEsadecimale.Parse on read.
        // Neither colour is marked required, so nullability follows each property's CLR type.
        builder
            .Property(x => x.ColoreSfondo)
            .HasConversion(x => x.Valore, x => ColoreEsadecimale.Parse(x))
            .HasColumnName(nameof(CategoriaFaq.ColoreSfondo));

        builder
            .Property(x => x.ColoreTesto)
            .HasConversion(x => x.Valore,x => ColoreEsadecimale.Parse(x))
            .HasColumnName(nameof(CategoriaFaq.ColoreTesto));
    }
}
