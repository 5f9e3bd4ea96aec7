/*
 * Maps the ExportLavoroSchedaDiLavoroConDatiPneumaticiVendutiView query model onto the
 * ViewLavoriSchedaDiLavoroConDatiPneumaticiVenduti database view. It converts identity and
 * tire-category value objects to primitive columns and back, and marks most job detail properties
 * with the jsonb helper.
 */
namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

using DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using DddInfrastructure.Core;
using DddInfrastructure.EF.PostgreSQL;
using Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

public class LavoroSchedaDiLavoroConDatiPneumaticiVendutiViewConfiguration : IEntityTypeConfiguration<ExportLavoroSchedaDiLavoroConDatiPneumaticiVendutiView>
{
   public void Configure(EntityTypeBuilder<ExportLavoroSchedaDiLavoroConDatiPneumaticiVendutiView> builder)
   {
      // ToView binds the type to an existing view that migrations do not create, so the column
      // names set here must match the view's own.
      builder.ToView("ViewLavoriSchedaDiLavoroConDatiPneumaticiVenduti");

      // Identifiers are stored as their Value and rebuilt with Identity.From when rows are read.
      builder.Property(x => x.IdSchedaDiLavoro).HasConversion(x => x.Value, x => Identity.From(x)).HasColumnName("IdSchedaDiLavoro").IsRequired();
      builder.Property(x => x.Id).HasConversion(x => x.Value, x => Identity.From(x)).HasColumnName("Id").IsRequired();
      builder.Property(x => x.NumeroRigaErp).HasJsonbColumnType();
      builder.Property(x => x.CategoriaErp).HasJsonbColumnType();
      builder.Property(x => x.CodiceArticolo).HasJsonbColumnType();
      builder.Property(x => x.IdAddettoAssegnato).HasJsonbColumnType();
      builder.Property(x => x.Commento).HasJsonbColumnType();
      builder.Property(x => x.Descrizione).HasMaxLength(50);
      builder.Property(x => x.Quantita).HasJsonbColumnType();
      // The tire category is stored as its Codice and rebuilt with ParseCodice. Unlike the
      // identifiers, it is not marked required.
      builder.Property(x => x.CategoriaPneumatico).HasConversion(x => x.Codice, x => CategoriaPneumatico.ParseCodice(x)).HasColumnName("CategoriaPneumatico");
   }
}
