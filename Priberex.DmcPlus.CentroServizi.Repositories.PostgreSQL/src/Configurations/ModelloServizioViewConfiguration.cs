/*
 * Maps the ModelloServizioView read model onto the database view ViewModelliServizi for Entity
 * Framework Core. Identity-typed keys are stored as their Value and rebuilt with Identity.From.
 * Coded value objects are stored as their Codice and rebuilt by Parse. Other composite values go
 * through HasJsonbColumnType. Configure only shapes the model and reads or writes no rows.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations
{
    internal class ModelloServizioViewConfiguration : IEntityTypeConfiguration<ModelloServizioView>
    {
        public void Configure(EntityTypeBuilder<ModelloServizioView> builder)
        {
            // Because this is a view mapping, EF Core can query these rows, but migrations do not
            // create the view, so ViewModelliServizi must already exist in the database.
            builder.ToView("ViewModelliServizi");

            builder.Property(x => x.Id)
                .HasConversion(x => x.Value, x => Identity.From(x))
                .HasColumnName("Id");

            // This uses the same Value and Identity.From round trip as Id, with the column name
            // matching the property.
            builder.Property(x => x.IdTemplateModelliServizi)
                .HasConversion(x => x.Value, x => Identity.From(x))
                .HasColumnName("IdTemplateModelliServizi");

            builder.Property(x => x.IdCentro).HasJsonbColumnType();

            builder.Property(x => x.IdCentroTemplateModelliServizi)
                .HasConversion(x => x.Value, x => Identity.From(x))
                .HasColumnName("IdCentroTemplateModelliServizi");

            // IsRequired marks the column non-nullable. The converter writes only Codice and
            // rebuilds the value object with CategoriaLavoro.Parse on read, so stored codes must
            // be ones Parse accepts.
            builder.Property(x => x.CategoriaLavoro)
                .HasConversion(x => x.Codice, x => CategoriaLavoro.Parse(x))
                .HasColumnName("CategoriaLavoro")
                .IsRequired();

            builder.Property(x => x.Codice)
                .HasConversion(x => x.Codice, x => CodiceServizio.Parse(x))
                .HasColumnName("Codice")
                .IsRequired();

            // For a view, these length limits describe existing columns rather than create them.
            builder.Property(x => x.Nome).HasMaxLength(50);

            builder.Property(x => x.Descrizione).HasMaxLength(250);

            builder.Property(x => x.PrezzoUnitario).HasJsonbColumnType();
            builder.Property(x => x.PrezzoUnitarioCentro).HasJsonbColumnType();
        }
    }
}
