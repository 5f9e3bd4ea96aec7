/*
 * Maps the Lavoro entity to the Lavori table on top of its base configuration, marks three
 * ERP-related properties with the jsonb helper and indexes the article code.
 */
namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

using DddInfrastructure.EF.PostgreSQL;
using DmcPlus.CentroServizi.Domain.Model.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

public class LavoroConfiguration : LavoroBaseConfiguration<Lavoro>
{
   public override void Configure(EntityTypeBuilder<Lavoro> builder)
   {
      // The base mapping runs first, so the settings below are applied after it.
      base.Configure(builder);

      builder.ToTable("Lavori");
      builder.Property(x => x.NumeroRigaErp).HasJsonbColumnType();
      builder.Property(x => x.CategoriaErp).HasJsonbColumnType();
      builder.Property(x => x.CodiceArticolo).HasJsonbColumnType();
      // A GIN index lets lookups search inside the stored value, not just match it whole.
      builder.HasIndex(i => i.CodiceArticolo).HasMethod("gin");
   }
}
