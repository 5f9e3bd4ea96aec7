/*
 * Maps the Centro aggregate to the Centri table after the shared audited-root setup. The property
 * identity, name and code become scalar columns, with the code and property identity non-null.
 * Contact details, ERP name, short name, review text and link, and the SMS account go through the
 * HasJsonbColumnType extension. Two indexes support lookups by property and by code.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DddInfrastructure.EF.PostgreSQL.Defaults;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class CentroConfiguration : AuditedAggregateRootConfiguration<Centro>
{
    public override void Configure(EntityTypeBuilder<Centro> builder)
    {
        base.Configure(builder);

        builder.ToTable("Centri");

        builder
            .Property(x => x.IdProprieta)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName(nameof(Centro.IdProprieta))
            .IsRequired();

        // NomeCentro has no IsRequired, so its nullability follows the CLR type, unlike
        // CodiceCentro below.
        builder
            .Property(x => x.NomeCentro)
            .HasConversion(x => x.Valore, x => NomeCentro.Parse(x))
            .HasColumnName(nameof(Centro.NomeCentro));

        builder
            .Property(x => x.CodiceCentro)
            .HasConversion(x => x.Codice, x => CodiceCentro.Parse(x))
            .HasColumnName(nameof(Centro.CodiceCentro))
            .IsRequired();

        // Each property in this run is configured only by the jsonb extension, with no converter
        // or length set here.
        builder
            .Property(x => x.Recapito)
            .HasJsonbColumnType();

        builder
            .Property(x => x.Telefono)
            .HasJsonbColumnType();

        builder
            .Property(x => x.Email)
            .HasJsonbColumnType();

        builder
            .Property(x => x.NomeErp)
            .HasJsonbColumnType();

        builder
            .Property(x => x.NomeBreveCentro)
            .HasJsonbColumnType();

        builder
            .Property(x => x.TestoIntroduttivoRecensioniGoogle)
            .HasJsonbColumnType();

        builder
            .Property(x => x.LinkRecensioniGoogle)
            .HasJsonbColumnType();

        builder
            .Property(x => x.AccountSms)
            .HasJsonbColumnType();

        // Neither index is unique, so the database does not prevent duplicate codes or property
        // identities.
        builder.HasIndex(i => i.IdProprieta);
        builder.HasIndex(i => i.CodiceCentro);
    }
}
