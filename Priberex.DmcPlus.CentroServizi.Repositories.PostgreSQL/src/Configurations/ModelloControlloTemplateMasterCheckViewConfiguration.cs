/*
 * Maps the read-only ModelloControlloTemplateMasterCheckView query model to the
 * ViewModelliControlloTemplateMasterCheck database view. It repeats the master-check column
 * mappings of the aggregate, without the category columns, and adds TemplateId. Identifiers are
 * stored as their Value and rebuilt with Identity.From.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class ModelloControlloTemplateMasterCheckViewConfiguration : IEntityTypeConfiguration<ModelloControlloTemplateMasterCheckView>
{

    public void Configure(EntityTypeBuilder<ModelloControlloTemplateMasterCheckView> builder)
    {
        // ToView makes EF read this type from an existing view that migrations do not create, so
        // the view's columns must match the names and conversions set here.
        builder.ToView("ViewModelliControlloTemplateMasterCheck");

        builder.Property(x => x.Id)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName("Id")
            .IsRequired();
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
        
        // TemplateId uses the same Value to Identity.From round trip as Id and is also required.
        builder.Property(x => x.TemplateId)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName("TemplateId")
            .IsRequired();
    }
}
