/*
 * Maps the ControlloMasterCheck entity to the ControlliMasterCheck table after the shared entity
 * base mapping. Domain value objects are stored as their Codice strings and rebuilt through their
 * own Parse or ParseCodice methods. The value model, the negative-outcome model and the outcome go
 * into jsonb columns. The link to the control model is kept as a raw identity Value.
 */
using Priberex.DddInfrastructure.EF.Defaults;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Npgsql.EntityFrameworkCore.PostgreSQL;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Core = Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class ControlloMasterCheckConfiguration : EntityConfiguration<ControlloMasterCheck>
{
    public override void Configure(EntityTypeBuilder<ControlloMasterCheck> builder)
    {
        base.Configure(builder);
        
        builder
            .ToTable("ControlliMasterCheck");

        builder
            .Property(x => x.CategoriaControllo)
            .HasConversion(x => x.Codice, x => Domain.Model.ValueObjects.CategoriaControlloMasterCheck.Parse(x))
            .HasColumnName("CategoriaControllo");

        builder
            .Property(x => x.CategoriaLavoro)
            .HasConversion(x => x.Codice, x => Domain.Model.ValueObjects.CategoriaLavoro.Parse(x))
            .HasColumnName("CategoriaLavoro");
        
        builder
            .Property(x => x.ModelloValore)
            .HasJsonbColumnType();
        
        builder
            .Property(x => x.ModelloEsitoNegativo)
            .HasJsonbColumnType();
        
        builder
            .Property(x => x.Esito)
            .HasJsonbColumnType();

        // Testo is limited to 250 characters, which Npgsql turns into a character varying(250)
        // column in the schema.
        builder
            .Property(x => x.Testo)
            .HasMaxLength(250);
        
        // Tipo is the only property here marked required. It is held to two characters and read
        // back through ParseCodice rather than Parse, unlike the two category codes.
        builder
            .Property(x => x.Tipo)
            .HasConversion(x => x.Codice, x => Domain.Model.ValueObjects.TipoModelloControlloMasterCheck.ParseCodice(x))
            .HasColumnName("Tipo")
            .HasMaxLength(2)
            .IsRequired();
        
        builder
            .Property(x => x.IdModelloControlloMasterCheck)
            .HasConversion(x => x.Value, x => Core.Identity.From(x))
            .HasColumnName("IdModelloControlloMasterCheck");
    }
}
