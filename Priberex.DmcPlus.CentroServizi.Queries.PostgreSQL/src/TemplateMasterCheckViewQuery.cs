/*
 * Builds drop-down options of active, non-reserved templates for one centre, keyed by template id
 * with the name as text. A template qualifies when it has no owning centre or belongs to this
 * centre, and this centre also appears among its using centres.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class TemplateMasterCheckViewQuery :
   EFQuery<TemplateMasterCheckView>,
   ITemplateMasterCheckViewQuery
{
   public TemplateMasterCheckViewQuery(
      IDbContextAccess dbContextAccess)
         : base(dbContextAccess)
   {
   }

   public async Task<Dictionary<Guid, string>> DropDownTemplateMasterCheckAsync(
      Centro centro)
   {
      // x.IdCentro is a Maybe, so both comparison values are built as Maybe values before the
      // query.
      var nothing = new Nothing<Identity>();
      var idCentro = centro.Id.ToMaybe();

      return await BuildQuery()
         .Where(x =>
            !x.Riservato
            && x.Stato == Domain.Model.ValueObjects.StatoTemplateMasterCheck.Attivo
            && (x.IdCentro == nothing || x.IdCentro == idCentro)
            && x.IdsCentriUtilizzatori.Contains(centro.Id.Value))
         .ToDictionaryAsync(x => x.Id.Value, x => x.Nome);
   }
}
