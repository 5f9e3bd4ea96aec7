/*
 * Maps the LavoroView query model onto the ViewLavori database view. It converts identities and
 * the job category to primitive columns and back, limits Descrizione to 50 characters, and flags
 * the other detail properties, including CambioLavoro, with the jsonb helper. The class is
 * internal, so it is visible only within this assembly.
 */
namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

using DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using DddInfrastructure.Core;
using DddInfrastructure.EF.PostgreSQL;
using Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

internal class LavoroViewConfiguration : IEntityTypeConfiguration<LavoroView>
{
   public void Configure(EntityTypeBuilder<LavoroView> builder)
   {
      builder.ToView("ViewLavori");

      builder.Property(x => x.Id).HasConversion(x => x.Value, x => Identity.From(x)).HasColumnName("Id").IsRequired();
      // Unlike Id, this identity has no IsRequired, so the view's rows may leave it empty. Its
      // column here is SchedaDiLavoroId, not IdSchedaDiLavoro as in the other views.
      builder.Property(x => x.SchedaDiLavoroId).HasConversion(x => x.Value, x => Identity.From(x)).HasColumnName("SchedaDiLavoroId");
      builder.Property(x => x.Categoria).HasConversion(x => x.Codice, x => CategoriaLavoro.Parse(x)).HasColumnName("Categoria").IsRequired();
      builder.Property(x => x.NumeroRigaErp).HasJsonbColumnType();
      builder.Property(x => x.CategoriaErp).HasJsonbColumnType();
      builder.Property(x => x.CodiceArticolo).HasJsonbColumnType();
      builder.Property(x => x.IdAddettoAssegnato).HasJsonbColumnType();
      builder.Property(x => x.IdPonteAssegnato).HasJsonbColumnType();
      builder.Property(x => x.Commento).HasJsonbColumnType();
      builder.Property(x => x.Descrizione).HasMaxLength(50);
      builder.Property(x => x.Quantita).HasJsonbColumnType();
      builder.Property(x => x.CambioLavoro).HasJsonbColumnType();
   }
}
