/*
 * Maps the Veicolo aggregate onto the Veicoli table. The id value objects are stored as their Guid
 * values, and the vehicle type, customer type and plate as text. The CRM and ERP codes and
 * versions, the information, the driver and the manager go through HasJsonbColumnType. Indexes
 * cover the lookups by customer, owner and plate, and GIN indexes cover the two code columns.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DddInfrastructure.EF.PostgreSQL.Defaults;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class VeicoloConfiguration : AuditedAggregateRootConfiguration<Veicolo>
{
    public override void Configure(EntityTypeBuilder<Veicolo> builder)
    {
        // The base configuration runs first; this override only adds the vehicle's own columns on
        // top of it.
        base.Configure(builder);

        builder.ToTable("Veicoli");

        // Each Identity is converted to its Guid on write and rebuilt with Identity.From on read,
        // so queries can compare Identity values directly.
        builder
            .Property(x => x.IdProprieta)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName(nameof(Veicolo.IdProprieta))
            .IsRequired();

        builder
            .Property(x => x.IdCentro)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName(nameof(Veicolo.IdCentro))
            .IsRequired();

        builder
            .Property(x => x.IdCliente)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName(nameof(Veicolo.IdCliente))
            .IsRequired();

        // The vehicle type and the plate are stored by their code and value, as text.
        builder
            .Property(x => x.Tipo)
            .HasConversion(x => x.Codice, x => TipoVeicolo.ParseCodice(x))
            .HasColumnName(nameof(Veicolo.Tipo))
            .IsRequired();

        // The column holds at most three characters, so every TipoCliente code must fit in three.
        builder
            .Property(x => x.TipoCliente)
            .HasConversion(x => x.Codice, x => TipoCliente.Parse(x))
            .HasMaxLength(3)
            .HasColumnName(nameof(Veicolo.TipoCliente))
            .IsRequired();

        builder
            .Property(x => x.Targa)
            .HasConversion(x => x.Valore, x => Targa.Parse(x))
            .HasColumnName(nameof(Veicolo.Targa))
            .IsRequired();

        // The CRM and ERP codes are the two columns given GIN indexes below.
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
            .Property(x => x.Informazioni)
            .HasJsonbColumnType();

        builder
            .Property(x => x.Driver)
            .HasJsonbColumnType();

        builder
            .Property(x => x.Gestore)
            .HasJsonbColumnType();

        // Plain B-tree indexes serve the owner and customer filters of the vehicle list and plate
        // lookups.
        builder.HasIndex(i => i.IdCliente);
        builder.HasIndex(i => i.IdProprieta);
        builder.HasIndex(i => i.Targa);
        // A GIN index on a jsonb column lets PostgreSQL answer containment searches on the code
        // without scanning the table.
        builder.HasIndex(i => i.CodiceCrm).HasMethod("gin");
        builder.HasIndex(i => i.CodiceErp).HasMethod("gin");
    }
}
