/*
 * Maps the LongRunningOperation aggregate onto the LongRunningOperations table with EF Core.
 * Status and Result are stored as their codes and parsed back into value objects on read. The
 * parameters type is kept as an assembly-qualified name string. Parameters and both timestamps go
 * into jsonb columns.
 */
using System;

using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DddInfrastructure.EF.PostgreSQL.Defaults;

using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

internal class LongRunningOperationConfiguration : AuditedAggregateRootConfiguration<LongRunningOperation>
{
    public override void Configure(EntityTypeBuilder<LongRunningOperation> builder)
    {
        // Applies the shared audited aggregate mapping first, so the settings below add to it.
        base.Configure(builder);

        builder.ToTable("LongRunningOperations");

        // Status is saved as its Code, at most one character, and rebuilt with ParseCode when
        // loaded.
        builder
            .Property(x => x.Status)
            .HasConversion(
                x => x.Code,
                x => LongRunningOperationStatus.ParseCode(x))
            .HasColumnName("Status")
            .HasMaxLength(1);

        // Result works the same way, with codes of up to two characters.
        builder
            .Property(x => x.Result)
            .HasConversion(
                x => x.Code,
                x => LongRunningOperationResult.ParseCode(x))
            .HasColumnName("Result")
            .HasMaxLength(2);

        builder
            .Property(x => x.Name)
            .HasMaxLength(100);


        // On read, Type.GetType gives null if the stored name no longer resolves to a loadable
        // type.
        builder
            .Property(x => x.ParametersType)
            .HasConversion(
                x => x.AssemblyQualifiedName,
                x => Type.GetType(x))
            .HasColumnName("ParametersType");

        builder
            .Property(x => x.ParametersJson)
            .HasJsonbColumnType();

        // Start and end times are stored as jsonb rather than as timestamp columns.
        builder
            .Property(x => x.StartDateTime)
            .HasJsonbColumnType();

        builder
            .Property(x => x.EndDateTime)
            .HasJsonbColumnType();
    }
}
