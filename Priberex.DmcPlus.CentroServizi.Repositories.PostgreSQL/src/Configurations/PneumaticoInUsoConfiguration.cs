/*
 * Maps PneumaticoInUso to the PneumaticiInUso table after the shared PneumaticoBaseConfiguration
 * mapping. It converts Posizione to its code and passes Usura and IdLavoro through
 * HasJsonbColumnType.
 */
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations
{
    internal class PneumaticoInUsoConfiguration : PneumaticoBaseConfiguration<PneumaticoInUso>
    {
        public override void Configure(EntityTypeBuilder<PneumaticoInUso> builder)
        {
            base.Configure(builder);

            builder.ToTable("PneumaticiInUso");

            // Only Codice is written to the Posizione column. Reading calls
            // PosizionePneumatico.ParseCodice to rebuild the value object, so stored codes must be
            // ones ParseCodice accepts.
            builder.Property(x => x.Posizione)
                .HasConversion(x => x.Codice, x => PosizionePneumatico.ParseCodice(x))
                .HasColumnName("Posizione");

            builder.Property(x => x.Usura).HasJsonbColumnType();
            builder.Property(x => x.IdLavoro).HasJsonbColumnType();
        }
    }
}
