/*
 * Maps the SchedaDiLavoroView query model onto the ViewSchedeDiLavoro database view for Entity
 * Framework Core. Identity properties are stored as their raw Value and rebuilt with
 * Identity.From. Stato and TipoCliente are stored as their Codice string and parsed back into
 * value objects. The remaining structured properties are mapped through HasJsonbColumnType.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class SchedaDiLavoroViewConfiguration : IEntityTypeConfiguration<SchedaDiLavoroView>
{
    public void Configure(EntityTypeBuilder<SchedaDiLavoroView> builder)
    {
        // Because the entity is bound with ToView, EF Core migrations do not create it, so the
        // view must already exist with these column names.
        builder.ToView("ViewSchedeDiLavoro");

        // Each Identity is written as its Value and rebuilt by Identity.From on read, so the
        // column holds the plain value.
        builder.Property(x => x.Id)
            .HasColumnName("Id")
            .HasConversion(x => x.Value, x => Identity.From(x))
            .IsRequired(true);

        builder.Property(x => x.IdCentro)
            .HasColumnName("IdCentro")
            .HasConversion(x => x.Value, x => Identity.From(x))
            .IsRequired(true);

        // The stored code must be one that ParseCodice accepts; the ! operators only silence
        // nullable warnings and add no runtime check.
        builder.Property(x => x.Stato)
            .HasColumnName("Stato")
            .HasConversion(x => x.Codice!, x => StatoSchedaDiLavoro.ParseCodice(x)!)
            .IsRequired(true);

        // IdVeicolo gets no Identity conversion, unlike the other identifiers, and goes through
        // HasJsonbColumnType.
        builder
            .Property(x => x.IdVeicolo)
            .HasJsonbColumnType();

        builder
            .Property(x => x.InformazioniVeicolo)
            .HasJsonbColumnType();

        builder.Property(x => x.IdCliente)
            .HasColumnName("IdCliente")
            .HasConversion(x => x.Value, x => Identity.From(x))
            .IsRequired(true);

        // The 3-character limit applies to the Codice string, not to the TipoCliente object.
        builder.Property(x => x.TipoCliente)
            .HasColumnName("TipoCliente")
            .HasConversion(x => x.Codice, x => TipoCliente.Parse(x))
            .HasMaxLength(3)
            .IsRequired(true);

        builder
            .Property(x => x.KilometriAttuali)
            .HasJsonbColumnType();

        builder
            .Property(x => x.DescrizioniLavori)
            .HasJsonbColumnType();

        builder
            .Property(x => x.NoteCliente)
            .HasJsonbColumnType();

        builder
            .Property(x => x.AccettazioneCliente)
            .HasJsonbColumnType();

        builder
            .Property(x => x.DataCancellazione)
            .HasJsonbColumnType();
    }
}
