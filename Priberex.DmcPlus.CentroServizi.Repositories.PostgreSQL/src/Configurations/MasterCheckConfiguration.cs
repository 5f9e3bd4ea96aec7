/*
 * Maps the MasterCheck aggregate onto the MasterCheck table. The work card id is stored as its raw
 * value and rebuilt with Identity.From. The Controlli collection is a required one-to-many child
 * set that is loaded eagerly and deleted with its parent. Check sections and validation signatures
 * are stored as jsonb.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DddInfrastructure.EF.PostgreSQL.Defaults;

using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class MasterCheckConfiguration : AuditedAggregateRootConfiguration<MasterCheck>
{
    public override void Configure(EntityTypeBuilder<MasterCheck> builder)
    {
        base.Configure(builder);

        builder.ToTable("MasterCheck");

        // Required, so every MasterCheck row must reference a work card.
        builder
            .Property(x => x.IdSchedaDiLavoro)
            .HasConversion(
                x => x.Value,
                x => Identity.From(x))
            .HasColumnName("IdSchedaDiLavoro")
            .IsRequired();

        // The child has no navigation back to the parent. Each controllo must belong to a
        // MasterCheck, and deleting the MasterCheck deletes its controlli.
        builder.HasMany(x => x.Controlli)
            .WithOne()
            .IsRequired()
            .OnDelete(DeleteBehavior.Cascade)
            .UseEagerLoading();

        // EF reads and writes Controlli through its backing field, not through the property
        // accessor.
        builder.Metadata
            .FindNavigation(nameof(MasterCheck.Controlli))
            .SetPropertyAccessMode(PropertyAccessMode.Field);

        builder
            .Property(x => x.ControlloPneumatici)
            .HasJsonbColumnType();

        builder
            .Property(x => x.ControlloFreni)
            .HasJsonbColumnType();

        builder
            .Property(x => x.ControlloLampade)
            .HasJsonbColumnType();

        builder
            .Property(x => x.FirmaValidazioneChilometri)
            .HasJsonbColumnType();

        builder
            .Property(x => x.FirmaPrimaValidazione)
            .HasJsonbColumnType();

        builder
            .Property(x => x.FirmaUltimaValidazione)
            .HasJsonbColumnType();
    }
}
