/*
 * Configures the PneumaticoSmontato entity on top of the shared PneumaticoBaseConfiguration and
 * stores it in the PneumaticiSmontati table. Posizione and Destinazione are reduced to their
 * Codice values and parsed back on read. Usura, IdLavoro, Ubicazione and TipoCerchio use
 * HasJsonbColumnType.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations
{
    internal class PneumaticoSmontatoConfiguration : PneumaticoBaseConfiguration<PneumaticoSmontato>
    {
        public override void Configure(EntityTypeBuilder<PneumaticoSmontato> builder)
        {
            // The base mapping runs first, so the settings below override anything it set for the
            // same properties.
            base.Configure(builder);
            builder.ToTable("PneumaticiSmontati");

            builder.Property(x => x.Posizione)
                .HasConversion(x => x.Codice, x => PosizionePneumatico.ParseCodice(x))
                .HasColumnName("Posizione");

            builder.Property(x => x.Usura)
                .HasJsonbColumnType();

            builder.Property(x => x.Destinazione)
                .HasConversion(x => x.Codice, x => DestinazionePneumaticoSmontato.ParseCodice(x))
                .HasColumnName("Destinazione");

            // PneumaticoVendutoConfiguration converts IdLavoro with Identity.From, but here it
            // goes through HasJsonbColumnType.
            builder.Property(x => x.IdLavoro)
                .HasJsonbColumnType();

            builder.Property(x => x.Ubicazione)
                .HasJsonbColumnType();

            builder.Property(x => x.TipoCerchio)
                .HasJsonbColumnType();
        }
    }
}
