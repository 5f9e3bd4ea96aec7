/*
 * Maps the ModelloControlloMasterCheck aggregate to the ModelliControlloMasterCheck table, on top
 * of the shared audited aggregate root mapping. Each value-object property is saved as its Codice
 * value and rebuilt with the matching Parse or ParseCodice call when rows are read. Valore,
 * IdCentro and EsitoNegativo go through HasJsonbColumnType.
 */
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DddInfrastructure.EF.PostgreSQL.Defaults;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class ModelloControlloMasterCheckConfiguration : AuditedAggregateRootConfiguration<ModelloControlloMasterCheck>
{
    public override void Configure(EntityTypeBuilder<ModelloControlloMasterCheck> builder)
    {
        // Runs first so that the table name and property settings below take precedence over any
        // the base mapping made for the same members.
        base.Configure(builder);

        builder.ToTable("ModelliControlloMasterCheck");

        // Categoria and CategoriaLavoro carry no IsRequired, so whether their columns accept null
        // follows EF conventions for the property types.
        builder.Property(x => x.Categoria)
            .HasConversion(x => x.Codice, x => CategoriaControlloMasterCheck.Parse(x))
            .HasColumnName("Categoria");
        builder.Property(x => x.CategoriaLavoro)
            .HasConversion(x => x.Codice, x => CategoriaLavoro.Parse(x))
            .HasColumnName("CategoriaLavoro");
        builder.Property(x => x.Codice)
            .HasConversion(x => x.Codice, x => CodiceControlloMasterCheck.Parse(x))
            .HasColumnName("Codice")
            .IsRequired();
        
        builder.Property(x => x.Nome).HasMaxLength(50);
        builder.Property(x => x.Testo).HasMaxLength(250);
        
        builder.Property(x => x.Stato)
            .HasConversion(x => x.Codice, x => StatoModelloControlloMasterCheck.ParseCodice(x))
            .HasColumnName("Stato")
            .IsRequired();
        builder.Property(x => x.Valore).HasJsonbColumnType();
        builder.Property(x => x.IdCentro).HasJsonbColumnType();
        builder.Property(x => x.Tipo)
            .HasConversion(x => x.Codice, x => TipoModelloControlloMasterCheck.ParseCodice(x))
            .HasColumnName("Tipo")
            .IsRequired();
        builder.Property(x => x.EsitoNegativo)
            .HasJsonbColumnType();
    }
}
