/*
 * Configures how the ConfigurazioneCentro aggregate is stored in the ConfigurazioniCentro table.
 * base.Configure runs first, so the audited aggregate root mapping is in place before this class
 * sets the table name and columns. Identity properties are stored as their raw Value and rebuilt
 * through Core.Identity.From. The SMS notification settings and the used template ids are kept as
 * PostgreSQL jsonb columns instead of separate tables.
 */
using Priberex.DddInfrastructure.EF.PostgreSQL.Defaults;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Npgsql.EntityFrameworkCore.PostgreSQL;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Core = Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class ConfigurazioneCentroConfiguration : AuditedAggregateRootConfiguration<ConfigurazioneCentro>
{
    public override void Configure(EntityTypeBuilder<ConfigurazioneCentro> builder)
    {
        base.Configure(builder);

        builder
            .ToTable("ConfigurazioniCentro");
        
        builder
            .Property(x => x.IdCentro)
            .HasConversion(x => x.Value, x => Core.Identity.From(x))
            .HasColumnName("IdCentro")
            .IsRequired();

        builder
            .Property(x => x.IdTemplateMasterCheckPredefinito)
            .HasConversion(x => x.Value, x => Core.Identity.From(x))
            .HasColumnName("IdTemplateMasterCheckPredefinito")
            .IsRequired();

        builder
            .Property(x => x.ConfigurazioniNotificheSms)
            .HasJsonbColumnType();
        
        builder
            .Property(x => x.IdsTemplateMasterCheckUtilizzati)
            .HasJsonbColumnType();
    }
}
