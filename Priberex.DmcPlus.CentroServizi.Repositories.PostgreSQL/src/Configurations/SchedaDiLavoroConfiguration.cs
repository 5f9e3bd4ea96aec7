/*
 * Maps the SchedaDiLavoro aggregate to the PostgreSQL table SchedeDiLavoro for Entity Framework
 * Core. Configure first applies the inherited audited-aggregate mapping. It then stores identity
 * and code value objects as scalar columns and puts most other value objects in jsonb columns.
 * Child collections are wired as one-to-many relationships with cascade delete, and indexes are
 * added for lookups by centre, client and external codes.
 */
namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

using Domain.Model.Aggregates;
using Domain.Model.Entities;
using Domain.Model.ValueObjects;
using DddInfrastructure.Core;
using DddInfrastructure.EF.PostgreSQL;
using DddInfrastructure.EF.PostgreSQL.Defaults;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

internal class SchedaDiLavoroConfiguration: AuditedAggregateRootConfiguration<SchedaDiLavoro>
{
    public override void Configure(EntityTypeBuilder<SchedaDiLavoro> builder)
    {
        // Runs first so the audit mapping is in place; later fluent calls on the same property
        // replace whatever the base set.
        base.Configure(builder);

        // Table name
        builder.ToTable("SchedeDiLavoro");

        // Value Objects
        builder.Property(x => x.Stato).HasConversion(stato => stato.Codice, s => StatoSchedaDiLavoro.ParseCodice(s)).HasColumnName("Stato").IsRequired(true);
        // Properties mapped this way are kept as one jsonb column each, so filtering on their
        // inner fields needs JSON operators rather than plain column comparisons.
        builder.Property(x => x.DataTermine).HasJsonbColumnType();

        // Properties
        builder.Property(x => x.IdCentro).HasConversion(v => v.Value, v => Identity.From(v)).HasColumnName("IdCentro").IsRequired(true);
        // Each Identity is stored as its Value and rebuilt with Identity.From on read; IsRequired
        // makes the column non-nullable.
        builder.Property(x => x.IdCliente).HasConversion(v => v.Value, v => Identity.From(v)).HasColumnName("IdCliente").IsRequired(true);
        // Stored as the Codice string and parsed back with TipoCliente.Parse; the column holds at
        // most 3 characters, so every Codice must fit that length.
        builder.Property(x => x.TipoCliente).HasConversion<string>(x => x.Codice, s => TipoCliente.Parse(s)).HasColumnName("TipoCliente")
            .HasMaxLength(3).IsRequired();
        builder.Property(x => x.IdVeicolo).HasJsonbColumnType();
        builder.Property(x => x.TipoVeicolo).HasJsonbColumnType();
        builder.Property(x => x.Appuntamento).HasJsonbColumnType();
        builder.Property(x => x.IspezioneVeicolo).HasJsonbColumnType();
        builder.Property(x => x.NoteInterne).HasJsonbColumnType();
        builder.Property(x => x.NoteCliente).HasJsonbColumnType();
        // WithOne() names no inverse navigation; cascade means deleting a scheda also deletes its
        // rows in this collection.
        builder.HasMany(x => x.Lavori).WithOne().OnDelete(DeleteBehavior.Cascade);

        builder.HasMany(x => x.LavoriAggiuntiDalTecnico).WithOne().OnDelete(DeleteBehavior.Cascade);
    
        builder.HasMany(x => x.LavoriAddizionali).WithOne().OnDelete(DeleteBehavior.Cascade);
        builder.HasMany(x => x.PneumaticiInUso).WithOne().OnDelete(DeleteBehavior.Cascade);
        builder.HasMany(x => x.PneumaticiSmontati).WithOne().OnDelete(DeleteBehavior.Cascade);
        builder.HasMany(x => x.PneumaticiVenduti).WithOne().OnDelete(DeleteBehavior.Cascade);
        builder.HasMany(x => x.PneumaticiInDeposito).WithOne().OnDelete(DeleteBehavior.Cascade);
        builder.HasMany(x => x.ProblemiRilevati).WithOne().OnDelete(DeleteBehavior.Cascade);
        builder.Property(x => x.CodiceCrm).HasJsonbColumnType();
        builder.Property(x => x.CodiceErp).HasJsonbColumnType();
        builder.Property(x => x.CrmVersion).HasJsonbColumnType();
        builder.Property(x => x.ErpVersion).HasJsonbColumnType();
        builder.Property(x => x.FirmaPrimoSalvataggio).HasJsonbColumnType();
        builder.Property(x => x.FirmaSpostamentoInVeicoliDaFare).HasJsonbColumnType();
        builder.Property(x => x.FirmaSpostamentoInConsegna).HasJsonbColumnType();
        builder.Property(x => x.FirmaSpostamentoInTerminati).HasJsonbColumnType();
        // Unlike the jsonb properties around it, this identity gets its own required scalar
        // column, like IdCentro and IdCliente.
        builder.Property(x => x.IdTemplateMasterCheck).HasConversion(v => v.Value, v => Identity.From(v)).HasColumnName("IdTemplateMasterCheck").IsRequired(true);
        builder.Property(x => x.DataProssimaRevisione).HasJsonbColumnType();
        builder.Property(x => x.KilometriAttuali).HasJsonbColumnType();
        builder.Property(x => x.ConfigurazioniNotificheSms).HasJsonbColumnType();
        builder.Property(x => x.AccettazioneLavori).HasJsonbColumnType();
        builder.Property(x => x.NumeroChiave).HasJsonbColumnType();

        // Default B-tree indexes that serve equality filters on centre and client.
        builder.HasIndex(i => i.IdCentro);
        builder.HasIndex(i => i.IdCliente);
        // GIN indexes on the jsonb code columns support containment lookups such as the @>
        // operator.
        builder.HasIndex(i => i.CodiceCrm).HasMethod("gin");
        builder.HasIndex(i => i.CodiceErp).HasMethod("gin");
    }
}
