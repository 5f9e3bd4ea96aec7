/*
 * Configures the read model LavoroAggiuntoDalTecnicoView against the ViewLavoriAggiuntiDalTecnico
 * database view. It uses the same conversions as LavoroAddizionaleViewConfiguration. It maps
 * neither IdModelloLavoro nor FirmaEsecuzione, which the entity table configuration includes.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

internal class LavoroAggiuntoDalTecnicoViewConfiguration : IEntityTypeConfiguration<LavoroAggiuntoDalTecnicoView>
{
    public LavoroAggiuntoDalTecnicoViewConfiguration()
    {
    }

    public void Configure(EntityTypeBuilder<LavoroAggiuntoDalTecnicoView> builder)
    {
        // Because the type is bound to a view rather than a table, migrations do not manage its
        // schema by default.
        builder.ToView("ViewLavoriAggiuntiDalTecnico");
        builder.Property(x => x.Id)
               .HasConversion(x => x.Value, x => Identity.From(x))
               .HasColumnName(@"Id")
               .IsRequired();
        // Not marked required, unlike Id, so rows without a SchedaDiLavoroId are accepted.
        builder.Property(x => x.SchedaDiLavoroId)
               .HasConversion(x => x.Value, x => Identity.From(x))
               .HasColumnName(@"SchedaDiLavoroId");
        // The stored value is the category's Codice, and reading it back goes through
        // CategoriaLavoro.Parse.
        builder.Property(x => x.Categoria)
               .HasConversion(x => x.Codice, x => CategoriaLavoro.Parse(x))
               .HasColumnName(@"Categoria")
               .IsRequired();
        builder.Property(x => x.IdAddettoAssegnato)
               .HasJsonbColumnType();
        builder.Property(x => x.IdPonteAssegnato)
               .HasJsonbColumnType();
        builder.Property(x => x.Commento)
               .HasJsonbColumnType();
        // Limited to 50 characters, half the 100 that LavoroBaseConfiguration allows on the entity
        // tables.
        builder.Property(x => x.Descrizione)
               .HasMaxLength(50);
        builder.Property(x => x.PrezzoUnitario)
               .HasJsonbColumnType();
        builder.Property(x => x.Quantita)
               .HasJsonbColumnType();
        builder.Property(x => x.CambioLavoro)
               .HasJsonbColumnType();
    }
}
