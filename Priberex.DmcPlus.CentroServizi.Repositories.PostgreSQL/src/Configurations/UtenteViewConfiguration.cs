/*
 * Maps the UtenteView read model onto the ViewUtenti database view, storing its Identity key as
 * the underlying value and rebuilding it with Identity.From on read.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

internal class UtenteViewConfiguration : IEntityTypeConfiguration<UtenteView>
{
    public void Configure(EntityTypeBuilder<UtenteView> builder)
    {
        builder.ToView("ViewUtenti");

        builder.Property(x => x.Id)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName(nameof(UtenteView.Id));
    }
}
