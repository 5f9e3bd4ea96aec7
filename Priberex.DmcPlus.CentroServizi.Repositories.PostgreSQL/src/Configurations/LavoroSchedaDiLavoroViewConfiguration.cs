/*
 * Maps the LavoroSchedaDiLavoroView query model onto the ViewLavoriSchedaDiLavoro database view.
 * Identity and job-category value objects are turned into primitive columns and back. Notes, ERP
 * fields, assignments, comment and quantity are flagged with the jsonb helper.
 */
namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

using DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using DddInfrastructure.Core;
using DddInfrastructure.EF.PostgreSQL;
using Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

public class LavoroSchedaDiLavoroViewConfiguration : IEntityTypeConfiguration<LavoroSchedaDiLavoroView>
{
   public void Configure(EntityTypeBuilder<LavoroSchedaDiLavoroView> builder)
   {
      builder.ToView("ViewLavoriSchedaDiLavoro");

      // Both identifiers are required and named explicitly so they line up with the view's
      // IdSchedaDiLavoro and Id columns.
      builder.Property(x => x.IdSchedaDiLavoro).HasConversion(x => x.Value, x => Identity.From(x)).HasColumnName("IdSchedaDiLavoro").IsRequired();
      builder.Property(x => x.NoteCliente).HasJsonbColumnType();
      builder.Property(x => x.NoteInterne).HasJsonbColumnType();
      builder.Property(x => x.Id).HasConversion(x => x.Value, x => Identity.From(x)).HasColumnName("Id").IsRequired();
      // The category is stored as its Codice and parsed back with CategoriaLavoro.Parse. Because
      // it is required, the model treats the column as non-nullable.
      builder.Property(x => x.Categoria).HasConversion(x => x.Codice, x => CategoriaLavoro.Parse(x)).HasColumnName("Categoria").IsRequired();
      builder.Property(x => x.NumeroRigaErp).HasJsonbColumnType();
      builder.Property(x => x.CategoriaErp).HasJsonbColumnType();
      builder.Property(x => x.CodiceArticolo).HasJsonbColumnType();
      builder.Property(x => x.IdAddettoAssegnato).HasJsonbColumnType();
      builder.Property(x => x.IdPonteAssegnato).HasJsonbColumnType();
      builder.Property(x => x.Commento).HasJsonbColumnType();
      // This limits Descrizione to 50 characters in the model only, since the view is not
      // generated from this mapping.
      builder.Property(x => x.Descrizione).HasMaxLength(50);
      builder.Property(x => x.Quantita).HasJsonbColumnType();
   }
}
