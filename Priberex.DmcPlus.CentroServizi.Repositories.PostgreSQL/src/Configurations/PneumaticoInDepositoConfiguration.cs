/*
 * Maps PneumaticoInDeposito to the PneumaticiInDeposito table on top of the shared
 * PneumaticoBaseConfiguration mapping. It adds five properties of its own, each passed through
 * HasJsonbColumnType.
 */
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations
{
    internal class PneumaticoInDepositoConfiguration : PneumaticoBaseConfiguration<PneumaticoInDeposito>
    {
        public override void Configure(EntityTypeBuilder<PneumaticoInDeposito> builder)
        {
            base.Configure(builder);

            builder.ToTable("PneumaticiInDeposito");

            // Posizione goes through HasJsonbColumnType here, whereas PneumaticoInUsoConfiguration
            // converts its same-named property with PosizionePneumatico.ParseCodice.
            builder.Property(x => x.Posizione).HasJsonbColumnType();
            builder.Property(x => x.Usura).HasJsonbColumnType();
            builder.Property(x => x.Ubicazione).HasJsonbColumnType();
            builder.Property(x => x.TipoCerchio).HasJsonbColumnType();
            builder.Property(x => x.Destinazione).HasJsonbColumnType();
        }
    }
}
