/*
 * Maps LavoroAggiuntoDalTecnico onto the LavoriAggiuntiDalTecnico table using only the columns
 * shared through LavoroBaseConfiguration.
 */
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

internal class LavoroAggiuntoDalTecnicoConfiguration : LavoroBaseConfiguration<LavoroAggiuntoDalTecnico>
{
    public LavoroAggiuntoDalTecnicoConfiguration()
    {
    }

    public override void Configure(EntityTypeBuilder<LavoroAggiuntoDalTecnico> builder)
    {
        // The base mappings run first, and this subclass then adds just its own table name.
        base.Configure(builder);
        builder.ToTable(@"LavoriAggiuntiDalTecnico");
    }
}
