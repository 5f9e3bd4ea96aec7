/*
 * Maps the PneumaticoInUsoSchedaDiLavoroApiView query model onto the database view
 * ViewPneumaticiInUsoSchedaDiLavoroApi for Entity Framework Core. Identity and code value objects
 * are reduced to their raw values with explicit column names. The other structured properties are
 * configured with HasJsonbColumnType.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations
{
    internal class PneumaticoInUsoSchedaDiLavoroApiViewConfiguration : IEntityTypeConfiguration<PneumaticoInUsoSchedaDiLavoroApiView>
    {
        public void Configure(EntityTypeBuilder<PneumaticoInUsoSchedaDiLavoroApiView> builder)
        {
            // ToView means EF Core migrations do not create this view, so it must already exist in
            // the database with matching column names.
            builder.ToView("ViewPneumaticiInUsoSchedaDiLavoroApi");

            // The Identity is written as its Value and rebuilt with Identity.From on read. The
            // column is marked required.
            builder.Property(x => x.Id)
                .HasConversion(x => x.Value, x => Identity.From(x))
                .HasColumnName("Id")
                .IsRequired();

            builder.Property(x => x.IdSchedaDiLavoro)
                .HasConversion(x => x.Value, x => Identity.From(x))
                .HasColumnName("IdSchedaDiLavoro");


            // Only the Codice of each CategoriaPneumatico is kept, and reading parses it back with
            // ParseCodice, so the column must hold codes that method accepts.
            builder.Property(x => x.Categoria)
                .HasConversion(x => x.Codice, x => CategoriaPneumatico.ParseCodice(x))
                .HasColumnName("Categoria");

            builder.Property(x => x.Dot)
                .HasJsonbColumnType();

            builder.Property(x => x.Modello)
                .HasJsonbColumnType();

            builder.Property(x => x.Misura)
                .HasJsonbColumnType();

            builder.Property(x => x.Posizione)
                .HasConversion(x => x.Codice, x => PosizionePneumatico.ParseCodice(x))
                .HasColumnName("Posizione");

            builder.Property(x => x.Usura)
                .HasJsonbColumnType();
        }
    }
}
