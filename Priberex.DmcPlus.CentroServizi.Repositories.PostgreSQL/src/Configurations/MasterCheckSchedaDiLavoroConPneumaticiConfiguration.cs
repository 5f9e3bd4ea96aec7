/*
 * Maps the read-only query model onto the database view
 * ViewMasterCheckSchedaDiLavoroConPneumatici, implementing IEntityTypeConfiguration directly
 * without the audited base. The Id is converted through Identity. Tyre position, category and
 * destination are stored as codes and parsed back into value objects. Most other columns are read
 * as jsonb. Column names and types here must match what the view returns.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;

using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

internal class MasterCheckSchedaDiLavoroConPneumaticiConfiguration : IEntityTypeConfiguration<MasterCheckSchedaDiLavoroConPneumaticiView>
{
    public void Configure(EntityTypeBuilder<MasterCheckSchedaDiLavoroConPneumaticiView> builder)
    {
        // ToView marks this as a view, so EF queries it but migrations do not create it.
        builder.ToView("ViewMasterCheckSchedaDiLavoroConPneumatici");

        // Converts the view's Id column to and from Identity, the same way the aggregate ids are
        // mapped.
        builder
           .Property(x => x.Id)
           .HasConversion(
                x => x.Value,
                x => Identity.From(x))
           .HasColumnName("Id")
           .IsRequired();

        // Unlike Id, the vehicle id is not converted to a scalar and is read as jsonb.
        builder
            .Property(x => x.IdVeicolo)
            .HasJsonbColumnType();

        builder
            .Property(x => x.KilometriAttuali)
            .HasJsonbColumnType();

        builder
            .Property(x => x.NoteCliente)
            .HasJsonbColumnType();

        builder
            .Property(x => x.NoteInterne)
            .HasJsonbColumnType();

        // The view column holds the Codice, which is turned back into a PosizionePneumatico on
        // read.
        builder
        .Property(x => x.Posizione)
        .HasConversion(
            x => x.Codice,
            x => PosizionePneumatico.ParseCodice(x))
        .HasColumnName("Posizione");

        // Same 50-character limit as Nome in MarchePneumatici.
        builder
            .Property(x => x.NomeMarca)
            .HasMaxLength(50);

        builder
            .Property(x => x.Modello)
            .HasJsonbColumnType();

        // Category follows the same code-to-value-object round trip as Posizione.
        builder
            .Property(x => x.Categoria)
            .HasConversion(
                x => x.Codice,
                x => CategoriaPneumatico.ParseCodice(x))
            .HasColumnName("Categoria");

        builder
            .Property(x => x.Cai)
            .HasJsonbColumnType();

        builder
            .Property(x => x.Misura)
            .HasJsonbColumnType();

        builder
            .Property(x => x.Dot)
            .HasJsonbColumnType();

        builder
             .Property(x => x.TipoCerchio)
             .HasJsonbColumnType();

        builder
            .Property(x => x.Ubicazione)
            .HasJsonbColumnType();

        builder
            .Property(x => x.Usura)
            .HasJsonbColumnType();

        builder
            .Property(x => x.NumeroChiave)
            .HasJsonbColumnType();

        // Destination of the removed tyre is read from its Codice, like Posizione and Categoria.
        builder
            .Property(x => x.Destinazione)
            .HasConversion(
                x => x.Codice,
                x => DestinazionePneumaticoSmontato.ParseCodice(x))
            .HasColumnName("Destinazione");
    }
}
