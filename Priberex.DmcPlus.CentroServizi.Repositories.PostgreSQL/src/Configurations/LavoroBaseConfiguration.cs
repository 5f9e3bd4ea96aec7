/*
 * Holds the column mappings shared by entities derived from LavoroBase. Subclass configurations
 * such as LavoroAddizionaleConfiguration call this Configure first and then add their own table
 * and columns. It chains onto EntityConfiguration for the common entity setup, converts Categoria
 * to and from its Codice, and stores the other value objects through HasJsonbColumnType.
 */
using Priberex.DddInfrastructure.EF.Defaults;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class LavoroBaseConfiguration<T> : EntityConfiguration<T> where T : LavoroBase
{
    public LavoroBaseConfiguration()
    {
    }

    public override void Configure(EntityTypeBuilder<T> builder)
    {
        // Runs EntityConfiguration's common setup before the LavoroBase properties are added on
        // top.
        base.Configure(builder);
        // Required, and reads rebuild the category from the stored Codice via
        // CategoriaLavoro.Parse.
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
        builder.Property(x => x.IdModelloLavoro)
               .HasJsonbColumnType();
        // Allows 100 characters, whereas both view configurations cap Descrizione at 50.
        builder.Property(x => x.Descrizione)
               .HasMaxLength(100);
        builder.Property(x => x.PrezzoUnitario)
               .HasJsonbColumnType();
        builder.Property(x => x.Quantita)
               .HasJsonbColumnType();
        // FirmaEsecuzione, like IdModelloLavoro, is mapped here but not in the view
        // configurations.
        builder.Property(x => x.FirmaEsecuzione)
               .HasJsonbColumnType();
        builder.Property(x => x.CambioLavoro)
               .HasJsonbColumnType();
    }
}
