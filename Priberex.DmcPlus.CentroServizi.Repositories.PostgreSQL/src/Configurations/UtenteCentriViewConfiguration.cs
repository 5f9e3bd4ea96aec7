/*
 * Maps the UtenteCentriView read model onto the ViewUtentiCentri database view, converting its
 * Identity key to its underlying value and marking DatiCentri with HasJsonbColumnType.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

internal class UtenteCentriViewConfiguration : IEntityTypeConfiguration<UtenteCentriView>
{
    public void Configure(EntityTypeBuilder<UtenteCentriView> builder)
    {
        // ToView only names the view; EF Core migrations do not create it, so ViewUtentiCentri
        // must already exist in the database.
        builder.ToView("ViewUtentiCentri");

        builder.Property(x => x.Id)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName(nameof(UtenteCentriView.Id));
        builder.Property(x => x.DatiCentri)
            .HasJsonbColumnType();
    }
}
