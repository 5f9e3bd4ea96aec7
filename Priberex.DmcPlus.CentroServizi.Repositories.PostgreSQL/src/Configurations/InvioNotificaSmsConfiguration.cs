/*
 * Configures storage of the InvioNotificaSms aggregate in the InviiNotificheSms table, adding
 * AggregateId and TipoNotifica conversions to the audited aggregate-root mapping.
 */
namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations
{
    using Priberex.DddInfrastructure.Core;
    using Priberex.DddInfrastructure.EF.PostgreSQL.Defaults;
    using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
    using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata.Builders;

    /// <summary>
    /// Models the <see cref="InvioNotificaSms"/> type.
    /// </summary>
    internal class InvioNotificaSmsConfiguration : AuditedAggregateRootConfiguration<InvioNotificaSms>
    {
        /// <inheritdoc cref="IEntityTypeConfiguration{TEntity}.Configure(EntityTypeBuilder{TEntity})" />
        public override void Configure(EntityTypeBuilder<InvioNotificaSms> builder)
        {
            // The base runs before ToTable and the property settings, so these later settings
            // override any base settings on the same facets.
            base.Configure(builder);
            builder.ToTable("InviiNotificheSms");

            builder.Property(x => x.AggregateId)
                   .HasConversion(x => x.Value, x => Identity.From(x))
                   .HasColumnName(nameof(InvioNotificaSms.AggregateId));

            // TipoNotifica is persisted as its Codice, limited to three characters in the table
            // column EF defines, and rebuilt on read through TipoNotificaSms.ParseCodice.
            builder.Property(x => x.TipoNotifica)
                   .HasConversion(x => x.Codice, x => TipoNotificaSms.ParseCodice(x))
                   .HasMaxLength(3)
                   .HasColumnName(nameof(InvioNotificaSms.TipoNotifica));
        }
    }
}
