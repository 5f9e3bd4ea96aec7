/*
 * Maps the ExportAddettiCentroView query model onto the ViewExportAddettiCentro view. The required
 * Id is converted through Core.Identity.From, and Addetti is read from a jsonb column.
 */
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Core = Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

internal class ExportAddettiCentroViewConfiguration : IEntityTypeConfiguration<ExportAddettiCentroView>
{
    public void Configure(EntityTypeBuilder<ExportAddettiCentroView> builder)
    {
        builder
            .ToView("ViewExportAddettiCentro");

        builder
            .Property(x => x.Id)
            .HasConversion(x => x.Value, x => Core.Identity.From(x))
            .HasColumnName("Id")
            .IsRequired();

        // Addetti is held in one jsonb column, so the whole list for a row comes from a single
        // column value in the view.
        builder
            .Property(x => x.Addetti)
            .HasJsonbColumnType();
    }
}
