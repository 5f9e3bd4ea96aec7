/*
 * Maps the DispositivoAcquisizioneFirma aggregate root to the DispositiviAcquisizioneFirma table
 * after the base aggregate root mapping. IdCentro is stored as its raw identity Value.
 */
using Priberex.DddInfrastructure.EF.Defaults;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Npgsql.EntityFrameworkCore.PostgreSQL;
using Core = Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

internal class DispositivoAcquisizioneFirmaConfiguration : AggregateRootConfiguration<DispositivoAcquisizioneFirma>
{
    public override void Configure(EntityTypeBuilder<DispositivoAcquisizioneFirma> builder)
    {
        base.Configure(builder);
        
        builder
            .ToTable("DispositiviAcquisizioneFirma");

        builder
            .Property(x => x.IdCentro)
            .HasConversion(x => x.Value, x => Core.Identity.From(x))
            .HasColumnName("IdCentro");
        
        // Nome is capped at 100 characters. With no IsRequired call, whether it may be null
        // follows the property's declared nullability under EF Core conventions.
        builder
            .Property(x => x.Nome)
            .HasMaxLength(100);
    }
}
