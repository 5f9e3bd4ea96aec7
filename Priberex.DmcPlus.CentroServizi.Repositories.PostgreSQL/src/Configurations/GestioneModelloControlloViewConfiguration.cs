/*
 * Maps the GestioneModelloControlloView query model onto the ViewGestioneModelliControlli view,
 * converting Id, Stato and Tipo between value objects and primitive columns. When rows are read,
 * Stato and Tipo are rebuilt from their stored Codice by the ParseCodice method of the matching
 * MasterCheck value-object type.
 */
namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations
{
    using Priberex.DddInfrastructure.Core;
    using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
    using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata.Builders;

    /// <summary>
    /// Models the <see cref="GestioneModelloControlloViewConfiguration"/> type.
    /// </summary>
    internal class GestioneModelloControlloViewConfiguration : IEntityTypeConfiguration<GestioneModelloControlloView>
    {
        /// <inheritdoc cref="IEntityTypeConfiguration{TEntity}.Configure(EntityTypeBuilder{TEntity})" />
        public void Configure(EntityTypeBuilder<GestioneModelloControlloView> builder)
        {
            builder.ToView("ViewGestioneModelliControlli");

            // No IsRequired appears here, so the nullability of these three columns follows the
            // CLR property types, and converters are skipped for null values.
            builder.Property(x => x.Id)
                   .HasConversion(x => x.Value, x => Identity.From(x))
                   .HasColumnName($"{nameof(GestioneModelloControlloView.Id)}");

            // A LINQ filter on Stato or Tipo compares the stored Codice, because EF applies the
            // first lambda to the constant or parameter before sending it.
            builder.Property(x => x.Stato)
                   .HasConversion(x => x.Codice, x => StatoModelloControlloMasterCheck.ParseCodice(x))
                   .HasColumnName($"{nameof(GestioneModelloControlloView.Stato)}");

            builder.Property(x => x.Tipo)
                   .HasConversion(x => x.Codice, x => TipoModelloControlloMasterCheck.ParseCodice(x))
                   .HasColumnName($"{nameof(GestioneModelloControlloView.Tipo)}");
        }
    }
}
