/*
 * Maps the GestioneTemplateMasterCheckView query model onto the ViewGestioneTemplateMasterCheck
 * view, converting Id through Identity and Stato through its Codice and
 * StatoTemplateMasterCheck.ParseCodice.
 */
namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations
{
    using Priberex.DddInfrastructure.Core;
    using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
    using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata.Builders;

    /// <summary>
    /// Models the <see cref="GestioneTemplateMasterCheckViewConfiguration"/> type.
    /// </summary>
    internal class GestioneTemplateMasterCheckViewConfiguration : IEntityTypeConfiguration<GestioneTemplateMasterCheckView>
    {
        /// <inheritdoc cref="IEntityTypeConfiguration{TEntity}.Configure(EntityTypeBuilder{TEntity})" />
        public void Configure(EntityTypeBuilder<GestioneTemplateMasterCheckView> builder)
        {
            builder.ToView("ViewGestioneTemplateMasterCheck");

            // Column names come from nameof, so renaming Id or Stato on the query model changes
            // the column EF expects, while the view keeps its own column names until they are
            // changed in the database.
            builder.Property(x => x.Id)
                   .HasConversion(x => x.Value, x => Identity.From(x))
                   .HasColumnName($"{nameof(GestioneTemplateMasterCheckView.Id)}");

            builder.Property(x => x.Stato)
                   .HasConversion(x => x.Codice, x => StatoTemplateMasterCheck.ParseCodice(x))
                   .HasColumnName($"{nameof(GestioneTemplateMasterCheckView.Stato)}");
        }
    }
}
