/*
 * Describes LavoroAddizionaleView to EF Core as a read model bound to the ViewLavoriAddizionali
 * database view rather than to a table. Identity fields are stored as their Value and Categoria as
 * its Codice. The remaining value objects go through HasJsonbColumnType.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

internal class LavoroAddizionaleViewConfiguration : IEntityTypeConfiguration<LavoroAddizionaleView>
{
    public LavoroAddizionaleViewConfiguration()
    {
    }

    public void Configure(EntityTypeBuilder<LavoroAddizionaleView> builder)
    {
        // ToView binds the type to an existing view, so by default EF Core migrations do not
        // create or alter it.
        builder.ToView("ViewLavoriAddizionali");
        builder.Property(x => x.Id)
               .HasConversion(x => x.Value, x => Identity.From(x))
               .HasColumnName(@"Id")
               .IsRequired();
        // Unlike Id, this column is not marked required, so the model accepts a missing
        // SchedaDiLavoroId.
        builder.Property(x => x.SchedaDiLavoroId)
               .HasConversion(x => x.Value, x => Identity.From(x))
               .HasColumnName(@"SchedaDiLavoroId");
        // The column holds the Codice, and reads pass it back through CategoriaLavoro.Parse.
        builder.Property(x => x.Categoria)
               .HasConversion(x => x.Codice, x => CategoriaLavoro.Parse(x))
               .HasColumnName(@"Categoria")
               .IsRequired();
        builder.Property(x => x.IdAddettoAssegnato)
               .HasJsonbColumnType();
        builder.Property(x => x.IdPonteAssegnato)
               .HasJsonbColumnType();
        builder.Property(x => x.Commento)
               .HasJsonbColumnType();
        // Capped at 50 characters here, while LavoroBaseConfiguration allows 100 for the entity
        // tables.
        builder.Property(x => x.Descrizione)
               .HasMaxLength(50);
        builder.Property(x => x.PrezzoUnitario)
               .HasJsonbColumnType();
        builder.Property(x => x.Quantita)
               .HasJsonbColumnType();
        builder.Property(x => x.CambioLavoro)
               .HasJsonbColumnType();
    }
}
