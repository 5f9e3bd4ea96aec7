/*
 * Maps the GestioneModelloServizioView query model onto the ViewGestioneModelliServizi view. Id is
 * read back through Identity.From, and CategoriaLavoro is stored as its Codice and rebuilt by
 * CategoriaLavoro.Parse.
 */
namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations
{
    using Priberex.DddInfrastructure.Core;
    using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
    using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata.Builders;

    /// <summary>
    /// Models the <see cref="GestioneModelloServizioViewConfiguration"/> type.
    /// </summary>
    internal class GestioneModelloServizioViewConfiguration : IEntityTypeConfiguration<GestioneModelloServizioView>
    {
        /// <inheritdoc cref="IEntityTypeConfiguration{TEntity}.Configure(EntityTypeBuilder{TEntity})" />
        public void Configure(EntityTypeBuilder<GestioneModelloServizioView> builder)
        {
            builder.ToView("ViewGestioneModelliServizi");

            builder.Property(x => x.Id)
                   .HasConversion(x => x.Value, x => Identity.From(x))
                   .HasColumnName($"{nameof(GestioneModelloServizioView.Id)}");

            // CategoriaLavoro is rebuilt with Parse, unlike the status types elsewhere, which use
            // ParseCodice; every value the view returns in this column passes through it on each
            // read.
            builder.Property(x => x.CategoriaLavoro)
                   .HasConversion(x => x.Codice, x => CategoriaLavoro.Parse(x))
                   .HasColumnName($"{nameof(GestioneModelloServizioView.CategoriaLavoro)}");
        }
    }
}
