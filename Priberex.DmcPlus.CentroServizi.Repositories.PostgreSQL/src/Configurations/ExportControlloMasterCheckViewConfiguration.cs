/*
 * Maps the ExportControlloMasterCheckView query model onto the database view
 * ViewExportControlloMasterCheck for Entity Framework Core. Identity value objects are stored as
 * their Value and the problem-response type as its Codice, and each conversion rebuilds the value
 * object when a row is read. The nested check results go into jsonb columns.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

internal class ExportControlloMasterCheckViewConfiguration : IEntityTypeConfiguration<ExportControlloMasterCheckView>
{
    public void Configure(EntityTypeBuilder<ExportControlloMasterCheckView> builder)
    {
        // ToView makes EF Core read these rows from the view rather than from a table, so the
        // column names set below must match the view's columns.
        builder.ToView("ViewExportControlloMasterCheck");
        builder.Property(x => x.Id).HasConversion(x => x.Value, x => Identity.From(x)).HasColumnName("Id").IsRequired();
        builder.Property(x => x.IdCentro).HasConversion(x => x.Value, x => Identity.From(x)).HasColumnName("IdCentro").IsRequired();
        builder.Property(x => x.IdSchedaDiLavoro).HasConversion(x => x.Value, x => Identity.From(x)).HasColumnName("IdSchedaDiLavoro").IsRequired();
        builder.Property(x => x.IdMasterCheck).HasConversion(x => x.Value, x => Identity.From(x)).HasColumnName("IdMasterCheck").IsRequired();
        builder.Property(x => x.IdControlloMasterCheck).HasConversion(x => x.Value, x => Identity.From(x)).HasColumnName("IdControlloMasterCheck").IsRequired();
        builder.Property(x => x.EsitoControllo).HasJsonbColumnType();
        // Only the Codice is stored. On read, ParseCodice turns that code back into a
        // TipoRispostaProblemaRilevato, so the view must supply codes that ParseCodice accepts.
        builder.Property(x => x.RispostaProblemaRilevato).HasConversion(x => x.Codice, x => TipoRispostaProblemaRilevato.ParseCodice(x)).HasColumnName("RispostaProblemaRilevato").IsRequired();
        builder.Property(x => x.ControlloPneumatici).HasJsonbColumnType();
        builder.Property(x => x.ControlloFreni).HasJsonbColumnType();
        builder.Property(x => x.ControlloLampade).HasJsonbColumnType();
        builder.Property(x => x.PosizioneProblema).HasJsonbColumnType();
    }
}
