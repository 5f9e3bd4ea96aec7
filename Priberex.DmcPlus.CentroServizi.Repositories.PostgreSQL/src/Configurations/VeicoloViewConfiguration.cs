/*
 * Maps the read-only VeicoloView model onto the ViewVeicoli database view. Ids become Identity
 * values and the two type codes become value objects, as on the Veicoli table. Columns not
 * configured here follow EF Core's naming conventions.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class VeicoloViewConfiguration : IEntityTypeConfiguration<VeicoloView>
{
    public void Configure(EntityTypeBuilder<VeicoloView> builder)
    {
        // EF Core creates no table for a view-mapped type; the view itself comes from the script
        // that CentroServiziSchema runs.
        builder.ToView("ViewVeicoli");

        builder.Property(x => x.Id)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName(nameof(VeicoloView.Id))
            .IsRequired();

        builder.Property(x => x.IdProprieta)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName(nameof(VeicoloView.IdProprieta))
            .IsRequired();

        builder.Property(x => x.IdCliente)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName(nameof(VeicoloView.IdCliente))
            .IsRequired();

        // Unlike on the table, neither type column is marked required here.
        builder.Property(x => x.TipoCliente)
            .HasConversion(x => x.Codice, x => TipoCliente.Parse(x))
            .HasMaxLength(3)
            .HasColumnName(nameof(VeicoloView.TipoCliente));

        builder.Property(x => x.Tipo)
            .HasConversion(x => x.Codice, x => TipoVeicolo.ParseCodice(x))
            .HasColumnName(nameof(VeicoloView.Tipo));
    }
}
