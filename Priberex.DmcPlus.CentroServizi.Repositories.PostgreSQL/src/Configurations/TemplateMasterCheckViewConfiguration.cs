/*
 * Maps the TemplateMasterCheckView query model onto the ViewTemplateMasterCheck database view. Id
 * is converted through its raw Value and Stato through its Codice, and IdCentro goes through
 * HasJsonbColumnType as in the TemplateMasterCheck table mapping.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class TemplateMasterCheckViewConfiguration : IEntityTypeConfiguration<TemplateMasterCheckView>
{
    public void Configure(EntityTypeBuilder<TemplateMasterCheckView> builder)
    {
        builder.ToView("ViewTemplateMasterCheck");

        // Unlike the table mapping, Id and Stato are not marked required here, so whether they are
        // required follows EF Core conventions.
        builder.Property(x => x.Id)
            .HasColumnName("Id")
            .HasConversion(x => x.Value, x => Identity.From(x));

        builder
            .Property(x => x.IdCentro)
            .HasJsonbColumnType();

        builder.Property(x => x.Stato)
            .HasColumnName("Stato")
            .HasConversion(x => x.Codice!, x => StatoTemplateMasterCheck.ParseCodice(x)!);
    }
}
