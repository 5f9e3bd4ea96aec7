/*
 * Maps the ModelloServizio aggregate to the ModelliServizio table, extending the shared audited
 * aggregate root mapping. CategoriaLavoro and Codice are saved as their Codice value and parsed
 * back on read. Nome and Descrizione get length limits, and IdCentro and PrezzoUnitario go through
 * HasJsonbColumnType.
 */
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DddInfrastructure.EF.PostgreSQL.Defaults;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class ModelloServizioConfiguration : AuditedAggregateRootConfiguration<ModelloServizio>
{
    public override void Configure(EntityTypeBuilder<ModelloServizio> builder)
    {
        base.Configure(builder);

        builder.ToTable("ModelliServizio");

        // Unlike in the master-check mapping, CategoriaLavoro is required here, so every service
        // model row must have a category code.
        builder.Property(x => x.CategoriaLavoro)
            .HasConversion(x => x.Codice, x => CategoriaLavoro.Parse(x))
            .HasColumnName("CategoriaLavoro")
            .IsRequired();
        builder.Property(x => x.Codice)
            .HasConversion(x => x.Codice, x => CodiceServizio.Parse(x))
            .HasColumnName("Codice")
            .IsRequired();
        
        builder.Property(x => x.Nome).HasMaxLength(50);
        builder.Property(x => x.Descrizione).HasMaxLength(250);
        
        builder.Property(x => x.IdCentro).HasJsonbColumnType();
        builder.Property(x => x.PrezzoUnitario).HasJsonbColumnType();
    }
}
