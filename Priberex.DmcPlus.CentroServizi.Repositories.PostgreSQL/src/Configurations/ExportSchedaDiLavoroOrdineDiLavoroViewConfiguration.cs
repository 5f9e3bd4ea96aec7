/*
 * Maps the ExportSchedaDiLavoroOrdineDiLavoroView query model onto a database view for EF Core.
 * Each value-object property has a converter pair: the first lambda turns the object into its
 * stored primitive when EF writes parameters and constants, and the second rebuilds it with
 * Identity.From or a Parse method on each row read. Column names come from nameof, so renaming a
 * property also renames the column EF expects in the view.
 */
namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations
{
    using Priberex.DddInfrastructure.Core;
    using Priberex.DddInfrastructure.EF.PostgreSQL;
    using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
    using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata.Builders;

    /// <summary>
    /// Models the <see cref="ExportSchedaDiLavoroOrdineDiLavoroViewConfiguration"/> type.
    /// </summary>
    internal class ExportSchedaDiLavoroOrdineDiLavoroViewConfiguration : IEntityTypeConfiguration<ExportSchedaDiLavoroOrdineDiLavoroView>
    {
        /// <inheritdoc cref="IEntityTypeConfiguration{TEntity}.Configure(EntityTypeBuilder{TEntity})" />
        public void Configure(EntityTypeBuilder<ExportSchedaDiLavoroOrdineDiLavoroView> builder)
        {
            // ToView maps to an existing view that EF Core migrations do not create or alter, so
            // the view itself must expose every column named below.
            builder.ToView("ViewExportSchedaDiLavoroOrdineDiLavoro");

            builder.Property(x => x.Id)
                   .HasConversion(x => x.Value, x => Identity.From(x))
                   .HasColumnName($"{nameof(ExportSchedaDiLavoroOrdineDiLavoroView.Id)}")
                   .IsRequired();

            builder.Property(x => x.Stato)
                   .HasConversion(x => x.Codice, x => StatoSchedaDiLavoro.ParseCodice(x))
                   .HasColumnName($"{nameof(ExportSchedaDiLavoroOrdineDiLavoroView.Stato)}")
                   .IsRequired();

            builder.Property(x => x.IdProprieta)
                   .HasConversion(x => x.Value, x => Identity.From(x))
                   .HasColumnName($"{nameof(ExportSchedaDiLavoroOrdineDiLavoroView.IdProprieta)}")
                   .IsRequired();

            builder.Property(x => x.IdCentro)
                   .HasConversion(x => x.Value, x => Identity.From(x))
                   .HasColumnName($"{nameof(ExportSchedaDiLavoroOrdineDiLavoroView.IdCentro)}")
                   .IsRequired();

            builder.Property(x => x.CodiceCentro)
                   .HasConversion(x => x.Codice, x => CodiceCentro.Parse(x))
                   .HasColumnName($"{nameof(ExportSchedaDiLavoroOrdineDiLavoroView.CodiceCentro)}")
                   .IsRequired();

            builder.Property(x => x.IdCliente)
                   .HasConversion(x => x.Value, x => Identity.From(x))
                   .HasColumnName($"{nameof(ExportSchedaDiLavoroOrdineDiLavoroView.IdCliente)}")
                   .IsRequired();

            // HasMaxLength(3) applies to the provider string produced from Codice, not to the
            // value object; for a view it is metadata for EF rather than a column definition it
            // creates.
            builder.Property(x => x.TipoCliente)
                   .HasConversion(x => x.Codice, x => TipoCliente.Parse(x))
                   .HasColumnName($"{nameof(ExportSchedaDiLavoroOrdineDiLavoroView.TipoCliente)}")
                   .HasMaxLength(3)
                   .IsRequired();

            builder.Property(x => x.IdVeicolo)
                   .HasConversion(x => x.Value, x => Identity.From(x))
                   .HasColumnName($"{nameof(ExportSchedaDiLavoroOrdineDiLavoroView.IdVeicolo)}")
                   .IsRequired();

            // These three properties get no converter or column name, only HasJsonbColumnType, so
            // their column names follow EF's convention of using the property name.
            builder.Property(x => x.DataProssimaRevisione)
                   .HasJsonbColumnType();

            builder.Property(x => x.ChilometriAttuali)
                   .HasJsonbColumnType();

            builder.Property(x => x.ChilometriPercorrenzaAnnui)
                   .HasJsonbColumnType();

            // Unlike the properties above, Targa has no IsRequired, so whether its column may be
            // null follows the CLR property type; EF Core does not invoke the converter for null
            // values.
            builder.Property(x => x.Targa)
                   .HasConversion(x => x.Valore, x => Targa.Parse(x))
                   .HasColumnName($"{nameof(ExportSchedaDiLavoroOrdineDiLavoroView.Targa)}");
        }
    }
}
