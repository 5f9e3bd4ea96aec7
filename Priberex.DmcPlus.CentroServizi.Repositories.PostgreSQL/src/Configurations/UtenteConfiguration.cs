/*
 * Maps the Utente aggregate onto the Utenti table in the same way as the API user mapping: the
 * base audited configuration runs first, then value objects are converted to scalar columns and
 * rebuilt on read. Unlike that mapping, none of these properties call IsRequired, and Username
 * gets no unique index.
 */
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DddInfrastructure.EF.PostgreSQL.Defaults;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations
{
    internal class UtenteConfiguration : AuditedAggregateRootConfiguration<Utente>
    {
        public override void Configure(EntityTypeBuilder<Utente> builder)
        {
            base.Configure(builder);

            builder.ToTable("Utenti")
                .Property(x => x.Username)
                    .HasConversion(x => x.Value, x => Username.Parse(x))
                    .HasColumnName(nameof(Username));
            builder.Property(x => x.Denominazione)
                .HasMaxLength(128);

            builder.Property(x => x.Password)
                .HasConversion(x => x.Hash, x => new HashedString(x))
                .HasColumnName(nameof(Utente.Password));
            builder.Property(x => x.Email)
                .HasConversion(x => x.IndirizzoEmail, x => new Email(x))
                .HasColumnName(nameof(Email));
            builder.Property(x => x.IdsCentri)
                .HasJsonbColumnType();
            builder.Property(x => x.Culture)
                .HasConversion(x => x.Name, x => new System.Globalization.CultureInfo(x))
                .HasColumnName(nameof(Domain.Model.Aggregates.UtenteApi.Culture));
            builder.Property(x => x.Profilo)
                .HasConversion(x => x.Codice, x => ProfiloUtente.ParseCodice(x))
                .HasColumnName(nameof(Utente.Profilo));
            builder.Property(x => x.UltimoAccesso)
                .HasJsonbColumnType();
        }
    }
}
