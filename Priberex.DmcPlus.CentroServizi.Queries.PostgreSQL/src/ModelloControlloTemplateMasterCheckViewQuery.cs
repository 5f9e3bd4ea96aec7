/*
 * Loads the rows of the ModelloControlloTemplateMasterCheckView set that belong to one template
 * and reshapes each row into a ModelloControlloTemplateMasterCheckQueryModel. The template filter
 * runs in the database through the EFQuery base's BuildQuery, and ToListAsync loads the matching
 * rows. The projection then runs in memory, so the Match calls and the lookup Parse calls never
 * have to be translated to SQL. Optional parts of a row, the negative-outcome settings and the
 * value settings, become empty models rather than null.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    /// <summary>
    /// EFQuery of the view type supplies BuildQuery, the starting query that the method below
    /// narrows.
    /// </summary>
    public class ModelloControlloTemplateMasterCheckViewQuery :
        EFQuery<ModelloControlloTemplateMasterCheckView>,
        IModelloControlloTemplateMasterCheckViewQuery
    {
        public ModelloControlloTemplateMasterCheckViewQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess)
        {
        }

        /// <summary>
        /// An identifier that matches no row yields an empty sequence, not null.
        /// </summary>
        public async Task<IEnumerable<ModelloControlloTemplateMasterCheckQueryModel>> FindByIdTemplateAsync(Identity idTemplate)
        {
            var models = await BuildQuery()
                .Where(x => x.TemplateId == idTemplate)
                .ToListAsync();

            // The projection is lazy: each enumeration of the result builds fresh query models,
            // and the nested Motivazioni and Controlli sequences are evaluated again on every
            // read. When Match has no negative-outcome or value settings, it yields the
            // default-constructed model passed as its second argument, and a check without a unit
            // of measure gets an empty string as its label.
            return models
                .Select(x => new ModelloControlloTemplateMasterCheckQueryModel
                {
                    Id = x.Id.Value,
                    Codice = x.Codice.Codice,
                    EsitoNegativo = x.EsitoNegativo
                        .Match(
                            a => new ModelloEsitoNegativoControlloCustomMasterCheckQueryModel
                            {
                                Motivazioni = a.MotivazioniEsitoNegativo.Select(j => j.Testo),
                                PossibilitaCommento = a.PossibilitaCommento,
                                PossibilitaFoto = a.PossibilitaFoto,
                                SuddivisioneAnteriorePosteriore = a.SuddivisioneAnteriorePosteriore,
                                TipoSceltaMotivazioni = TipoSceltaMotivazioniLookUp.Parse(a.TipoSceltaMotivazioni.Codice)
                            },
                            new ModelloEsitoNegativoControlloCustomMasterCheckQueryModel()),
                    MostraNonVerificabile = x.MostraNonVerificabile,
                    Nome = x.Nome,
                    Testo = x.Testo,
                    Tipo = x.Tipo.Codice,
                    Valore = x.Valore
                        .Match(
                            z => new ValoreModelloControlloMasterCheckQueryModel
                            {
                                ValoreRichiesto = z.ValoreRichiesto,
                                Controlli = z.Controlli
                                    .Select(j => new ControlloValoreModelloControlloMasterCheckQueryModel
                                    {
                                        Tipo = TipoControlloValoreModelloControlloMasterCheckQeryModelLookUp.Parse(j.Tipo.Codice),
                                        UnitaMisura = j.UnitaMisura.Match(k => k.Etichetta, string.Empty),
                                        ValoriScelta = j.ValoriScelta
                                    })
                            },
                            new ValoreModelloControlloMasterCheckQueryModel())
                });
        }
    }
}
