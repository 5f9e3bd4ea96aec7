/*
 * Loads one TemplateMasterCheck aggregate through the base class's BuildQuery and maps it into one
 * of two read models. When no row matches the id, it returns a Nothing instead of null.
 * FindByIdAsync flattens the aggregate's Controlli, putting Guid.Empty or an empty string in place
 * of absent optional values. DettaglioTemplateMasterCheckAsync projects the state code and the
 * associated Alimentazione ids.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class TemplateMasterCheckQuery :
   EFAggregateRootQuery<TemplateMasterCheck>,
   ITemplateMasterCheckQuery
{
   public TemplateMasterCheckQuery(
      IDbContextAccess dbContextAccess)
         : base(dbContextAccess)
   {
   }

   public async Task<Maybe<TemplateMasterCheckQueryModel>> FindByIdAsync(
      Identity idTemplate)
   {
      // SingleOrDefaultAsync throws if more than one row shares the id, while the detail method
      // below takes the first match.
      var template = await BuildQuery()
         .SingleOrDefaultAsync(t => t.Id == idTemplate);
      if (template == null)
         return new Nothing<TemplateMasterCheckQueryModel>();

      return new TemplateMasterCheckQueryModel
      {
         Id = template.Id.Value,
         Codice = template.Codice.Codice,
         Nome = template.Nome,
         Controlli = template
            .Controlli
            .Select(x => new TemplateMasterCheckModelloControlloQueryModel
            {
               IdModelloControlloMasterCheck = x.IdModelloControlloMasterCheck.Match(
                  a => a.Value,
                  Guid.Empty),
               Obbligatorio = x.Obbligatorio,
               TipoControlloPredefinito = x.TipoControlloPredefinito.Else(string.Empty),
               Ordine = x.Ordine
            })
      }.ToMaybe();
   }
   public async Task<Maybe<DettaglioTemplateMasterCheck>> DettaglioTemplateMasterCheckAsync(
      Identity id)
   {
      var template = await BuildQuery()
         .FirstOrDefaultAsync(c => c.Id == id);
      if (template == null)
         return new Nothing<DettaglioTemplateMasterCheck>();

      return new DettaglioTemplateMasterCheck(
         template.Id.Value,
         template.Codice.Codice,
         template.Nome,
         template.Stato.Codice,
         template.IdsTipiAlimentazioneAssociati.Select(x => x.Value).ToList())
            .ToMaybe();
   }
}
