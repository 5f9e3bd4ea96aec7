/*
 * Maps the read-only ProblemaRilevatoSchedaDiLavoroApiView model onto the
 * ViewProblemiRilevatiSchedaDiLavoroApi database view. It repeats the entity's conversions so that
 * rows from the view come back as the same value types. Unlike the entity mapping, it calls no
 * base configuration. It also marks only Id as required.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

internal class ProblemaRilevatoSchedaDiLavoroApiViewConfiguration : IEntityTypeConfiguration<ProblemaRilevatoSchedaDiLavoroApiView>
{
    public void Configure(EntityTypeBuilder<ProblemaRilevatoSchedaDiLavoroApiView> builder)
    {
        // A view mapping is read by EF Core, but migrations do not create it, so the view must
        // already exist in the database.
        builder.ToView("ViewProblemiRilevatiSchedaDiLavoroApi");
        // Identity is stored as its Value and rebuilt with Identity.From when rows are read.
        builder.Property(x => x.Id)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName("Id")
            .IsRequired();
        builder.Property(x => x.IdSchedaDiLavoro)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName("IdSchedaDiLavoro");
        // Uses the same code strings as the ProblemiRilevati table, so the view's columns share
        // that format.
        builder.Property(x => x.TipoModelloControlloMasterCheck)
            .HasConversion(x => x.Codice, x => TipoModelloControlloMasterCheck.ParseCodice(x))
            .HasColumnName("TipoModelloControlloMasterCheck");
        builder.Property(x => x.IdControlloMasterCheck)
            .HasJsonbColumnType<Maybe<Identity>>();
        builder.Property(x => x.Posizione)
            .HasJsonbColumnType<Maybe<PosizioneProblema>>();

        builder.Property(x => x.TipoPneumatico)
            .HasJsonbColumnType<Maybe<TipologiaPneumatico>>();
        builder.Property(x => x.Risposta)
            .HasConversion(x => x.Codice, x => TipoRispostaProblemaRilevato.ParseCodice(x))
            .HasColumnName("Risposta");
    }
}
