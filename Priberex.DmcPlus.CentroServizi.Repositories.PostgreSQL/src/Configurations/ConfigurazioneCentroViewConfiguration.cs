/*
 * Maps the ConfigurazioneCentroView query model onto the ViewConfigurazioniCentro view, converting
 * Id and IdCentro between identity objects and their raw Value.
 */
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Core = Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class ConfigurazioneCentroViewConfiguration : IEntityTypeConfiguration<ConfigurazioneCentroView>
{
    public void Configure(EntityTypeBuilder<ConfigurazioneCentroView> builder)
    {
        builder
            .ToView("ViewConfigurazioniCentro");

        // IsRequired is not set on these identities, so EF Core conventions take their nullability
        // from the property types.
        builder
            .Property(x => x.Id)
            .HasConversion(x => x.Value, x => Core.Identity.From(x))
            .HasColumnName("Id");

        builder
            .Property(x => x.IdCentro)
            .HasConversion(x => x.Value, x => Core.Identity.From(x))
            .HasColumnName("IdCentro");
    }
}
