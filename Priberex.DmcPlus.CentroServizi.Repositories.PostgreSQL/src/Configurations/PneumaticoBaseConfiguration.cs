/*
 * Holds the mapping shared by entities derived from PneumaticoBase. The two derived configurations
 * in this document call it before setting their own table and extra properties. It sets no table
 * itself, so each concrete type must choose one.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.Defaults;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations
{
    internal class PneumaticoBaseConfiguration<T> : EntityConfiguration<T>
        where T : PneumaticoBase
    {

        public override void Configure(EntityTypeBuilder<T> builder)
        {
            // The base EntityConfiguration mapping is applied before the PneumaticoBase properties
            // below.
            base.Configure(builder);

            builder.Property(x => x.IdMarca)
                .HasConversion(x => x.Value, x => Identity.From(x))
                .HasColumnName("IdMarca");

            builder.Property(x => x.NomeMarca).HasMaxLength(50);

            builder.Property(x => x.Modello).HasJsonbColumnType();

            // Unlike the required codes in the other configurations, Categoria has no IsRequired
            // call, so its nullability follows EF Core convention for the property type.
            builder.Property(x => x.Categoria)
                .HasConversion(x => x.Codice, x => CategoriaPneumatico.ParseCodice(x))
                .HasColumnName("Categoria");
            builder.Property(x => x.Cai).HasJsonbColumnType();
            builder.Property(x => x.Misura).HasJsonbColumnType();
            builder.Property(x => x.Dot).HasJsonbColumnType();
        }
    }
}
