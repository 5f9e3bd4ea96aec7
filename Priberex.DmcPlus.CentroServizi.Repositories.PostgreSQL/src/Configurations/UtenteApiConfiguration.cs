/*
 * Maps the UtenteApi aggregate onto the UtentiApi table with EF Core's fluent builder. The base
 * audited configuration runs first, then each property gets its column name, conversion and
 * constraints. Value objects are written as one scalar and rebuilt on read by a parse call or
 * constructor, so loading depends on those factories accepting what was stored.
 */
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DddInfrastructure.EF.PostgreSQL.Defaults;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations
{
    public class UtenteApiConfiguration : AuditedAggregateRootConfiguration<UtenteApi>
    {
        public override void Configure(EntityTypeBuilder<UtenteApi> builder)
        {
            // Runs before the settings below, so these property mappings are added on top of what
            // the shared audited-root mapping declares.
            base.Configure(builder);

            builder.ToTable("UtentiApi")
                .Property(x => x.Username)
                    .HasConversion(x => x.Value, x => Username.Parse(x))
                    .HasColumnName(nameof(Username))
                    .IsRequired();
            builder.Property(x => x.Denominazione)
                .HasMaxLength(128);
            builder.Property(x => x.Password)
                .HasConversion(x => x.Hash, x => new HashedString(x))
                .HasColumnName(nameof(UtenteApi.Password))
                .IsRequired();
            builder.Property(x => x.ResetPasswordToken)
                .HasJsonbColumnType();
            builder.Property(x => x.Email)
                .HasConversion(x => x.IndirizzoEmail, x => new Email(x))
                .HasColumnName(nameof(Email))
                .IsRequired();
            builder.Property(x => x.IdProprieta)
                .HasJsonbColumnType();
            builder.Property(x => x.IdCentro)
                .HasJsonbColumnType();
            builder.Property(x => x.Culture)
                .HasConversion(x => x.Name, x => new System.Globalization.CultureInfo(x))
                .HasColumnName(nameof(Domain.Model.Aggregates.UtenteApi.Culture))
                .IsRequired();
            builder.Property(x => x.Abilitato);
            builder.Property(x => x.UltimoAccesso)
                .HasJsonbColumnType();
            // The index is unique on the converted Username column, so the database rejects saving
            // a second API user with the same stored value.
            builder.HasIndex(i => i.Username).IsUnique();
        }
    }
}
