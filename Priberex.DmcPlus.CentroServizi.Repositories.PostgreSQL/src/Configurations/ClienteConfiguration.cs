/*
 * Maps the Cliente aggregate to the Clienti table on top of the shared audited-root setup.
 * Property and centre identities are stored as raw values and the client type as a short code, all
 * non-null. Both registry variants, the CRM and ERP codes and versions, the privacy notice and the
 * default template identity go through HasJsonbColumnType.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DddInfrastructure.EF.PostgreSQL.Defaults;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class ClienteConfiguration : AuditedAggregateRootConfiguration<Cliente>
{
    public override void Configure(EntityTypeBuilder<Cliente> builder)
    {
        base.Configure(builder);

        builder.ToTable("Clienti");

        builder
            .Property(x => x.IdProprieta)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName(nameof(Cliente.IdProprieta))
            .IsRequired();

        builder
            .Property(x => x.IdCentro)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName(nameof(Cliente.IdCentro))
            .IsRequired();

        // Tipo is written as its Codice and rebuilt through TipoCliente.Parse. HasMaxLength(3)
        // limits stored codes to at most three characters.
        builder
            .Property(x => x.Tipo)
            .HasConversion(x => x.Codice, x => TipoCliente.Parse(x))
            .HasMaxLength(3)
            .HasColumnName(nameof(Cliente.Tipo))
            .IsRequired();

        // AnagraficaB2C and AnagraficaB2B are separate columns, and neither is marked required
        // here.
        builder
            .Property(x => x.AnagraficaB2C)
            .HasJsonbColumnType();

        builder
            .Property(x => x.AnagraficaB2B)
            .HasJsonbColumnType();

        builder
            .Property(x => x.CodiceCrm)
            .HasJsonbColumnType();

        builder
            .Property(x => x.CodiceErp)
            .HasJsonbColumnType();

        builder
            .Property(x => x.CrmVersion)
            .HasJsonbColumnType();

        builder
            .Property(x => x.ErpVersion)
            .HasJsonbColumnType();

        builder
            .Property(x => x.InformativaPrivacy)
            .HasJsonbColumnType();

        builder
            .Property(x => x.IdTemplateMasterCheckPredefinito)
            .HasJsonbColumnType();

        // IdProprieta gets PostgreSQL's default B-tree index. IdCentro, though required, has no
        // index here.
        builder.HasIndex(i => i.IdProprieta);
        // CodiceCrm and CodiceErp use GIN, PostgreSQL's index kind for composite values such as
        // jsonb. This lets containment queries on these columns use the index instead of a full
        // scan.
        builder.HasIndex(i => i.CodiceCrm).HasMethod("gin");
        builder.HasIndex(i => i.CodiceErp).HasMethod("gin");
    }
}
