/*
 * Configures the Ponte aggregate on top of AuditedAggregateRootConfiguration and stores its rows
 * in the Ponti table. It adds a required IdCentro identity column, a length limit on Nome and a
 * required one-character Stato column.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL.Defaults;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations
{
    public class PonteConfiguration : AuditedAggregateRootConfiguration<Ponte>
    {
        public override void Configure(EntityTypeBuilder<Ponte> builder)
        {
            base.Configure(builder);
            builder.ToTable("Ponti");


            // IdCentro is stored as its Value and rebuilt with Identity.From on read.
            builder.Property(x => x.IdCentro)
                .HasConversion(x => x.Value, x => Identity.From(x))
                .HasColumnName("IdCentro")
                .IsRequired();
            // A Nome longer than 50 characters exceeds the column length set here.
            builder.Property(x => x.Nome)
                .HasMaxLength(50);
            // Stato is stored as its StatoPonte Codice in a column limited to one character, so
            // each code must fit in one character. Reads parse the code back with
            // StatoPonte.ParseCodice.
            builder.Property(x => x.Stato)
                .HasConversion(x => x.Codice, x => StatoPonte.ParseCodice(x))
                .HasColumnName("Stato")
                .IsRequired()
                .HasMaxLength(1);
        }
    }
}
