/*
 * Maps the read-only ClienteView query model onto the ViewClienti database view, so rows are read
 * from the view rather than from a table. Both identity properties are stored as their raw Value
 * and rebuilt through Core.Identity.From when rows are loaded.
 */
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Core = Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class ClienteViewConfiguration : IEntityTypeConfiguration<ClienteView>
{
    public void Configure(EntityTypeBuilder<ClienteView> builder)
    {
        builder
            .ToView("ViewClienti");

        builder
            .Property(x => x.Id)
            .HasConversion(x => x.Value, x => Core.Identity.From(x))
            .HasColumnName("Id")
            .IsRequired();

        builder
            .Property(x => x.IdProprieta)
            .HasConversion(x => x.Value, x => Core.Identity.From(x))
            .HasColumnName("IdProprieta")
            .IsRequired();
        
        // Tipo is written as its Codice, capped at three characters, and rebuilt with
        // TipoCliente.Parse on read, so any code in the view must be one that Parse can turn back
        // into a value.
        builder
            .Property(x => x.Tipo)
            .HasConversion(x => x.Codice, x => Domain.Model.ValueObjects.TipoCliente.Parse(x))
            .HasMaxLength(3)
            .HasColumnName("Tipo")
            .IsRequired();
    }
}
