/*
 * Maps the ProblemaRilevato entity to the ProblemiRilevati table for Entity Framework Core on
 * PostgreSQL. After the shared base setup, each value object is stored in one of two ways. Some
 * are flattened to their Codice string and rebuilt with ParseCodice on read. Others, mostly
 * optional Maybe values, are kept whole in jsonb columns.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.Defaults;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

internal class ProblemaRilevatoConfiguration : EntityConfiguration<ProblemaRilevato>
{
    public override void Configure(EntityTypeBuilder<ProblemaRilevato> builder)
    {
        // Runs the shared EntityConfiguration setup first, so the mappings specific to this entity
        // are added on top of it.
        base.Configure(builder);
        builder.ToTable("ProblemiRilevati");
        // The column holds only the Codice, and reads rebuild the value through ParseCodice, so
        // the two sides must agree on every code.
        builder.Property(x => x.TipoModelloControlloMasterCheck)
            .HasConversion(x => x.Codice, x => TipoModelloControlloMasterCheck.ParseCodice(x))
            .HasColumnName("TipoModelloControlloMasterCheck")
            .IsRequired();
        builder.Property(x => x.IdControlloMasterCheck)
            .HasJsonbColumnType<Maybe<Identity>>();
        builder.Property(x => x.DescrizionePosizioneControllo)
            .HasJsonbColumnType<Maybe<string>>();
        builder.Property(x => x.DescrizioniProblemiRilevati)
            .HasJsonbColumnType();
        builder.Property(x => x.Posizione)
            .HasJsonbColumnType<Maybe<PosizioneProblema>>();

        builder.Property(x => x.TipoPneumatico)
            .HasJsonbColumnType<Maybe<TipologiaPneumatico>>();
        // CodiceControllo is the only plain column here marked optional, so rows may hold null for
        // it.
        builder.Property(x => x.CodiceControllo).IsRequired(false);
        
        // Uses the same Codice/ParseCodice round trip as TipoModelloControlloMasterCheck, and the
        // column must always be filled.
        builder.Property(x => x.Risposta)
                .HasConversion(x => x.Codice, x => TipoRispostaProblemaRilevato.ParseCodice(x))
                .HasColumnName("Risposta")
                .IsRequired();
        builder.Property(x => x.FirmaRisposta)
            .HasJsonbColumnType<Maybe<FirmaAddetto>>();
    }
}
