/*
 * Maps the ConfigurazioneSistema aggregate to the ConfigurazioniSistema table, running the audited
 * aggregate root base mapping before adding its own column settings. The language is kept as a
 * culture name, and the three template identities as raw Values. The SMS notification, macro
 * notification and file settings go into jsonb columns, so each is stored as one JSON document per
 * row.
 */
using System.Globalization;
using Priberex.DddInfrastructure.EF.PostgreSQL.Defaults;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Npgsql.EntityFrameworkCore.PostgreSQL;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Core = Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class ConfigurazioneSistemaConfiguration : AuditedAggregateRootConfiguration<ConfigurazioneSistema>
{
    public override void Configure(EntityTypeBuilder<ConfigurazioneSistema> builder)
    {
        base.Configure(builder);

        builder
            .ToTable("ConfigurazioniSistema");
        
        // Lingua is written as CultureInfo.Name and read back through CultureInfo.GetCultureInfo.
        // For example, a stored "it-IT" loads as the Italian (Italy) culture. A name .NET does not
        // recognize throws CultureNotFoundException when the row is materialized.
        builder
            .Property(x => x.Lingua)
            .HasConversion(x => x.Name, x => CultureInfo.GetCultureInfo(x))
            .HasColumnName("Lingua");
        
        builder
            .Property(x => x.IdTemplateMasterCheckPredefinito)
            .HasConversion(x => x.Value, x => Core.Identity.From(x))
            .HasColumnName("IdTemplateMasterCheckPredefinito");
        
        builder
            .Property(x => x.IdTemplateMasterCheckVersioneLight)
            .HasConversion(x => x.Value, x => Core.Identity.From(x))
            .HasColumnName("IdTemplateMasterCheckVersioneLight");
        
        builder
            .Property(x => x.IdTemplateMasterCheckVersioneLightAbilitaProblemi)
            .HasConversion(x => x.Value, x => Core.Identity.From(x))
            .HasColumnName("IdTemplateMasterCheckVersioneLightAbilitaProblemi");
        
        builder
            .Property(x => x.ConfigurazioniNotificheSms)
            .HasJsonbColumnType();
        
        builder
            .Property(x => x.ConfigurazioneMacroNotificheSms)
            .HasJsonbColumnType();
        
        builder
            .Property(x => x.ConfigurazioneFile)
            .HasJsonbColumnType();
    }
}
