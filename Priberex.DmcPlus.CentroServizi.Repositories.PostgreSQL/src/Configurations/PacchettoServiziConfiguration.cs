/*
 * Maps the PacchettoServizi aggregate to the PacchettiServizi table, adding its own columns to the
 * mapping inherited from AuditedAggregateRootConfiguration. The package code is stored as its
 * Codice and parsed back. Nome and Descrizione get length limits. IdCentro and the Servizi
 * collection go through HasJsonbColumnType rather than separate tables.
 */
using System.Collections.Immutable;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DddInfrastructure.EF.PostgreSQL.Defaults;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class PacchettoServiziConfiguration : AuditedAggregateRootConfiguration<PacchettoServizi>
{
    public override void Configure(EntityTypeBuilder<PacchettoServizi> builder)
    {
        // This runs first, so the settings below can add to or override what the base configured
        // for the same members.
        base.Configure(builder);

        builder.ToTable("PacchettiServizi");

        builder.Property(x => x.IdCentro).HasJsonbColumnType();

        builder.Property(x => x.Codice)
            .HasConversion(x => x.Codice, x => CodicePacchettoServizi.Parse(x))
            .HasColumnName("Codice")
            .IsRequired();

        builder.Property(x => x.Nome)
            .HasMaxLength(50);

        builder.Property(x => x.Descrizione)
            .HasMaxLength(250);

        builder.Property(x => x.Servizi)
            .HasJsonbColumnType();
    }
}
