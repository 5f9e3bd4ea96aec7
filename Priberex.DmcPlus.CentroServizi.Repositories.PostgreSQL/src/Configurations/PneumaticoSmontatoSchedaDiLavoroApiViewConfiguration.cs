/*
 * Maps the PneumaticoSmontatoSchedaDiLavoroApiView query model onto the database view
 * ViewPneumaticiSmontatiSchedaDiLavoroApi. Id, IdSchedaDiLavoro, Categoria, Dot, Modello, Misura,
 * Posizione and Usura are mapped exactly as in the in-use view configuration. Destinazione and
 * TipoCerchio are added with the same conversions that PneumaticoSmontatoConfiguration applies to
 * the table-backed entity.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations
{
    internal class PneumaticoSmontatoSchedaDiLavoroApiViewConfiguration : IEntityTypeConfiguration<PneumaticoSmontatoSchedaDiLavoroApiView>
    {
        public void Configure(EntityTypeBuilder<PneumaticoSmontatoSchedaDiLavoroApiView> builder)
        {
            // Migrations leave a view mapping alone, so renaming a column here needs a matching
            // change in the view definition.
            builder.ToView("ViewPneumaticiSmontatiSchedaDiLavoroApi");

            builder.Property(x => x.Id)
                .HasConversion(x => x.Value, x => Identity.From(x))
                .HasColumnName("Id")
                .IsRequired();

            // Unlike Id, this identity column is not marked required. Its stored value is turned
            // back into an Identity with Identity.From.
            builder.Property(x => x.IdSchedaDiLavoro)
                .HasConversion(x => x.Value, x => Identity.From(x))
                .HasColumnName("IdSchedaDiLavoro");


            builder.Property(x => x.Categoria)
                .HasConversion(x => x.Codice, x => CategoriaPneumatico.ParseCodice(x))
                .HasColumnName("Categoria");

            builder.Property(x => x.Dot)
                .HasJsonbColumnType();

            builder.Property(x => x.Modello)
                .HasJsonbColumnType();

            builder.Property(x => x.Misura)
                .HasJsonbColumnType();

            builder.Property(x => x.Posizione)
                .HasConversion(x => x.Codice, x => PosizionePneumatico.ParseCodice(x))
                .HasColumnName("Posizione");

            builder.Property(x => x.Usura)
                .HasJsonbColumnType();

            // Reading parses the value with DestinazionePneumaticoSmontato.ParseCodice, so the
            // view column must hold codes that method accepts, in the same form the
            // PneumaticiSmontati mapping writes.
            builder.Property(x => x.Destinazione)
                .HasConversion(x => x.Codice, x => DestinazionePneumaticoSmontato.ParseCodice(x))
                .HasColumnName("Destinazione");

            // TipoCerchio uses HasJsonbColumnType, as in the table mapping.
            builder.Property(x => x.TipoCerchio)
                .HasJsonbColumnType();
        }
    }
}
