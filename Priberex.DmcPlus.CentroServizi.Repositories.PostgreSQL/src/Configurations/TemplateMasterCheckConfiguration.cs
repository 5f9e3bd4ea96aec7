/*
 * Maps the TemplateMasterCheck aggregate onto the TemplateMasterCheck table, adding
 * entity-specific columns on top of the audited mapping from the base class. Codice and Stato are
 * stored as their code strings and parsed back into value objects. IdCentro, Controlli and
 * IdsTipiAlimentazioneAssociati go through HasJsonbColumnType.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DddInfrastructure.EF.PostgreSQL.Defaults;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.Infrastructure.Services;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class TemplateMasterCheckConfiguration : AuditedAggregateRootConfiguration<TemplateMasterCheck>
{
    public override void Configure(EntityTypeBuilder<TemplateMasterCheck> builder)
    {
        // The base configuration runs first, so the calls below override any settings it makes for
        // the same properties.
        base.Configure(builder);

        builder.ToTable("TemplateMasterCheck");
        // Here IdCentro uses HasJsonbColumnType, whereas the TemplateModelliServizi mapping
        // converts it to its raw Value.
        builder.Property(x => x.IdCentro).HasJsonbColumnType();

        builder.Property(x => x.Codice)
            .HasColumnName("Codice")
            .HasConversion(x => x.Codice, x => CodiceTemplateMasterCheck.Parse(x))
            .IsRequired(true);

        builder.Property(x => x.Nome)
            .HasMaxLength(50);

        builder.Property(x => x.Stato)
            .HasColumnName("Stato")
            .HasConversion(x => x.Codice!, x => StatoTemplateMasterCheck.ParseCodice(x)!)
            .IsRequired(true);

        builder
            .Property(x => x.Controlli)
            .HasJsonbColumnType();

        builder
            .Property(x => x.IdsTipiAlimentazioneAssociati)
            .HasJsonbColumnType();
    }
}
