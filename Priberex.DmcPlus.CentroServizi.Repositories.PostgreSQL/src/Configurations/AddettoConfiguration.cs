/*
 * Maps the Addetto aggregate to the Addetti table, on top of the shared audited-root setup from
 * the base class. Each value-object property becomes a plain column: the centre identity is stored
 * as its raw value, and role and state are stored as single-character codes.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL.Defaults;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class AddettoConfiguration : AuditedAggregateRootConfiguration<Addetto>
{
    public override void Configure(EntityTypeBuilder<Addetto> builder)
    {
        // The base mapping runs first, so the table-specific settings below are added on top of
        // it.
        base.Configure(builder);

        builder.ToTable("Addetti");

        builder
            .Property(x => x.IdCentro)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName(nameof(Addetto.IdCentro))
            .IsRequired();

        builder
            .Property(x => x.Nome)
            .HasMaxLength(50);

        builder
            .Property(x => x.Cognome)
            .HasMaxLength(50);

        // Ruolo is written as its Codice and read back through RuoloAddetto.ParseCodice. The
        // length cap of 1 means every code must fit in one character, and the column is non-null.
        // Stato below follows the same pattern with StatoAddetto.
        builder
            .Property(x => x.Ruolo)
            .HasConversion(x => x.Codice, x => RuoloAddetto.ParseCodice(x))
            .HasColumnName(nameof(Addetto.Ruolo))
            .HasMaxLength(1)
            .IsRequired();

        builder
            .Property(x => x.Stato)
            .HasConversion(x => x.Codice, x => StatoAddetto.ParseCodice(x))
            .HasColumnName(nameof(Addetto.Stato))
            .HasMaxLength(1)
            .IsRequired();
    }
}
