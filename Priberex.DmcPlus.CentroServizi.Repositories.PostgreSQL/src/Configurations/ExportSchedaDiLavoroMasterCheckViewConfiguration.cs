/*
 * Maps the ExportSchedaDiLavoroMasterCheckView query model onto the database view
 * ViewExportSchedaDiLavoroMasterCheck for Entity Framework Core. Each value-object property is
 * written as a single scalar (Value, Codice or Valore) and rebuilt on read by Identity.From or by
 * that type's parse method. The next revision date and the mileage figures use jsonb columns.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using NodaTime;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

internal class ExportSchedaDiLavoroMasterCheckViewConfiguration : IEntityTypeConfiguration<ExportSchedaDiLavoroMasterCheckView>
{
    public void Configure(EntityTypeBuilder<ExportSchedaDiLavoroMasterCheckView> builder)
    {
        builder.ToView("ViewExportSchedaDiLavoroMasterCheck");
        builder.Property(x => x.Id).HasConversion(x => x.Value, x => Identity.From(x)).HasColumnName("Id").IsRequired();
        builder.Property(x => x.Stato).HasConversion(x => x.Codice, x => StatoSchedaDiLavoro.ParseCodice(x)).HasColumnName("Stato").IsRequired();
        builder.Property(x => x.IdProprieta).HasConversion(x => x.Value, x => Identity.From(x)).HasColumnName("IdProprieta").IsRequired();
        builder.Property(x => x.IdCentro).HasConversion(x => x.Value, x => Identity.From(x)).HasColumnName("IdCentro").IsRequired();
        builder.Property(x => x.CodiceCentro).HasConversion(x => x.Codice, x => CodiceCentro.Parse(x)).HasColumnName("CodiceCentro").IsRequired();
        builder.Property(x => x.IdCliente).HasConversion(x => x.Value, x => Identity.From(x)).HasColumnName("IdCliente").IsRequired();
        // TipoCliente is the only property here with a length limit. Its code is capped at three
        // characters, and EF Core records this as the column's maximum length in the model.
        builder.Property(x => x.TipoCliente).HasConversion(x => x.Codice, x => TipoCliente.Parse(x)).HasColumnName("TipoCliente").IsRequired().HasMaxLength(3);
        builder.Property(x => x.IdVeicolo).HasConversion(x => x.Value, x => Identity.From(x)).HasColumnName("IdVeicolo").IsRequired();
        builder.Property(x => x.DataProssimaRevisione).HasJsonbColumnType();
        builder.Property(x => x.ChilometriAttuali).HasJsonbColumnType();
        builder.Property(x => x.ChilometriPercorrenzaAnnui).HasJsonbColumnType();
        // Unlike the other converted properties, Targa is not marked required, so the view may
        // return rows without a plate. EF Core does not invoke the converter for a null column
        // value.
        builder.Property(x => x.Targa).HasConversion(x => x.Valore, x => Targa.Parse(x)).HasColumnName("Targa");
    }
}
