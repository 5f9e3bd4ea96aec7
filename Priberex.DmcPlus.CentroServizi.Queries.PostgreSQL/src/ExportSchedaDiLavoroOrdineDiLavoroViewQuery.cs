/*
 * Builds a paged export of work orders, flattened to one row per job. The base query is narrowed
 * by property or centre and by optional date ranges, then counted, ordered by Id and paged. The
 * jobs for the ids in that page are then loaded in one call to the injected query and joined to
 * their order in memory. The total count refers to matching orders, not to the rows produced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
	public class ExportSchedaDiLavoroOrdineDiLavoroViewQuery : EFQuery<ExportSchedaDiLavoroOrdineDiLavoroView>, IExportSchedaDiLavoroOrdineDiLavoroViewQuery
	{
	    /// <summary>
	    /// Supplies the job rows, with their tyre data, for a page of orders; it is called once per
	    /// export request.
	    /// </summary>
	    private readonly IExportLavoroSchedaDiLavoroConDatiPneumaticiVendutiViewQuery exportLavoroSchedaDiLavoroConDatiPneumaticiVendutiViewQuery;
	    /// <summary>
	    /// The context accessor goes to the base query class; the job query is kept for the second
	    /// step of the export.
	    /// </summary>
	    public ExportSchedaDiLavoroOrdineDiLavoroViewQuery(IDbContextAccess dbContextAccess, IExportLavoroSchedaDiLavoroConDatiPneumaticiVendutiViewQuery exportLavoroSchedaDiLavoroConDatiPneumaticiVendutiViewQuery) : base(dbContextAccess)
	    {
	        this.exportLavoroSchedaDiLavoroConDatiPneumaticiVendutiViewQuery = exportLavoroSchedaDiLavoroConDatiPneumaticiVendutiViewQuery;
	    }

		/// <summary>
		/// Returns one row per job, so the list length can differ from Take. An order with no jobs
		/// yields no row at all, yet it still counts toward the total.
		/// </summary>
		public async Task<PagedQueryResult<ExportOrdineDiLavoroQueryModel>> ListaOrdiniDiLavoroAsync(ExportOrdineDiLavoroQueryParameters parameters)
		{
		    var query = BuildBaseQuery(true);
		    // Property ids take precedence: when both lists are non-empty, the centre ids are
		    // ignored, and when both are empty there is no location filter. Both lists must be
		    // non-null, since Any is called on them.
		    if (parameters.IdsProprietaSelezionate.Any())
		        query = query.Where(x => parameters.IdsProprietaSelezionate.Select(y => Identity.From(y)).Contains(x.IdProprieta));
		    else if (parameters.IdsCentriSelezionati.Any())
		        query = query.Where(x => parameters.IdsCentriSelezionati.Select(y => Identity.From(y)).Contains(x.IdCentro));
		    // Each bound is inclusive and applies only when set, so a range may be open on either
		    // side.
		    if (parameters.DataAppuntamentoDal.HasValue)
		        query = query.Where(x => x.DataAppuntamento >= parameters.DataAppuntamentoDal);
		    if (parameters.DataAppuntamentoAl.HasValue)
		        query = query.Where(x => x.DataAppuntamento <= parameters.DataAppuntamentoAl);
		    // The completion-date bounds filter on DataChiusura.
		    if (parameters.DataTermineDal.HasValue)
		        query = query.Where(x => x.DataChiusura >= parameters.DataTermineDal);
		    if (parameters.DataTermineAl.HasValue)
		        query = query.Where(x => x.DataChiusura <= parameters.DataTermineAl);
		    // The cast lifts the non-nullable column to nullable so it can be compared with the
		    // nullable parameter.
		    if (parameters.DataCreazioneDal.HasValue)
		        query = query.Where(x => (LocalDate?)x.DataCreazione >= parameters.DataCreazioneDal);
		    if (parameters.DataCreazioneAl.HasValue)
		        query = query.Where(x => (LocalDate?)x.DataCreazione <= parameters.DataCreazioneAl);
		    if (parameters.DataUltimaModificaDal.HasValue)
		        query = query.Where(x => (LocalDate?)x.DataUltimaModifica >= parameters.DataUltimaModificaDal);
		    if (parameters.DataUltimaModificaAl.HasValue)
		        query = query.Where(x => (LocalDate?)x.DataUltimaModifica <= parameters.DataUltimaModificaAl);
		
		    // Counted before paging, as a separate database query, so the total covers every order
		    // that matches the filters.
		    var totcount = await query.CountAsync();
		    // Ordering by Id keeps pages stable across calls. A Take of zero or less means no
		    // limit. For example, Skip 20 with Take 10 returns the 21st to 30th orders by Id.
		    var schede = await query
		        .OrderBy(x => x.Id)
		        .Skip(parameters.Skip)
		        .Take(parameters.Take > 0 ? parameters.Take : Int32.MaxValue)
		        .ToListAsync();
		
		    // Ids come from the page already loaded, so the job query asks only for orders in this
		    // page.
		    var idsSchede = schede.Select(x => x.Id);
		    // A single call for the whole page avoids one job query per order.
		    var lavorischeda = await exportLavoroSchedaDiLavoroConDatiPneumaticiVendutiViewQuery.ListaLavoriAsync(idsSchede);
		
		    var list = new List<ExportOrdineDiLavoroQueryModel>();
		    // Rows come out in order Id order, and within each order in the sequence the job query
		    // returned them.
		    for (var i = 0; i < schede.Count; i++)
		    {
		        var scheda = schede[i];
		        // In-memory match: every job of the page is scanned once for each order.
		        var lavori = lavorischeda.Where(x => x.IdSchedaDiLavoro == scheda.Id).ToList();
		        for (var j = 0; j < lavori.Count; j++)
		        {
		            var lavoro = lavori[j];
		            // For the appointment, the date at midnight is shifted by the stored hour and
		            // minute, so a time of 14:30 gives that date at 14:30. A missing time gives
		            // midnight, and a missing date gives null. The next revision date keeps only
		            // year and month, set to day 1. Each Match turns an optional value into a
		            // nullable one. The three SMS flags are true when the order's list of sent
		            // notification codes contains that type's code.
		            var model = new ExportOrdineDiLavoroQueryModel
		                        {
		                            IdSchedaDiLavoro = scheda.Id.Value,
		                            TipoMasterCheck = scheda.NomeTemplateMasterCheck,
		                            CodiceCentro = scheda.CodiceCentro.Codice,
		                            Stato = scheda.Stato.Codice,
		                            NomeCentro = scheda.NomeCentro,
		                            DataCreazione = scheda.DataCreazione.ToDateTimeUnspecified(),
		                            DataOraAppuntamento = scheda.DataAppuntamento?.ToDateTimeUnspecified().AddHours(scheda.OraAppuntamento?.Hour ?? 0).AddMinutes(scheda.OraAppuntamento?.Minute ?? 0),
		                            DataChiusura = scheda.DataChiusura?.ToDateTimeUnspecified(),
		                            TipoCliente = scheda.TipoCliente.Codice,
		                            RagioneSociale = scheda.RagioneSociale,
		                            Cognome = scheda.Cognome,
		                            Nome = scheda.Nome,
		                            TelefonoValorizzato = scheda.TelefonoValorizzato,
		                            EmailValorizzata = scheda.EmailValorizzata,
		                            Privacy = scheda.Privacy,
		                            Targa = scheda.Targa.Valore,
		                            Marca = scheda.Marca,
		                            Modello = scheda.Modello,
		                            DataProssimaRevisione = scheda.DataProssimaRevisione.Match(x => new DateTime(x.Year, x.Month, 1), () => (DateTime?)null),
		                            ChilometriAttuali = scheda.ChilometriAttuali.Match(x => (int?)x.Value, () => (int?)null),
		                            ChilometriPercorrenzaAnnui = scheda.ChilometriPercorrenzaAnnui.Match(x => (int?)x.Value, () => (int?)null),
		                            RichiamoPerInversione = scheda.RichiamoPerInversione,
		                            LivelloConsumoFreni = scheda.LivelloConsumoFreni,
		                            CreataDa = scheda.CreataDa,
		                            TerminataDa = scheda.TerminataDa,
		                            IdCliente = scheda.IdCliente.Value,
		                            IdClienteCrm = scheda.IdClienteCrm,
		                            IdClienteErp = scheda.IdClienteErp,
		                            IdVeicolo = scheda.IdVeicolo.Value,
		                            IdVeicoloCrm = scheda.IdVeicoloCrm,
		                            IdVeicoloErp = scheda.IdVeicoloErp,
		                            AddettoAssegnato = lavoro.AddettoAssegnato,
		                            AddettoEsecuzione = lavoro.AddettoEsecuzione,
		                            Cai = lavoro.Cai,
		                            CategoriaErp = lavoro.CategoriaErp.Match(x => x, () => (string?)null),
		                            CategoriaLavoro = lavoro.Categoria,
		                            CategoriaPneumatico = lavoro.CategoriaPneumatico.Codice,
		                            CodiceArticolo = lavoro.CodiceArticolo.Match(x => x.Codice, () => (string?)null),
		                            Commento = lavoro.Commento.Match(x => x.Valore, () => (string?)null),
		                            DataEsecuzione = lavoro.DataEsecuzione?.ToDateTimeUnspecified(),
		                            Descrizione = lavoro.Descrizione,
		                            Diametro = lavoro.Diametro,
		                            Eseguito = lavoro.Eseguito,
		                            IndiceCarico = lavoro.IndiceCarico,
		                            IndiceVelocita = lavoro.IndiceVelocita,
		                            Larghezza = lavoro.Larghezza,
		                            MarcaPneumatico = lavoro.Marca,
		                            ModelloPneumatico = lavoro.Modello,
		                            NumeroRigaErp = lavoro.NumeroRigaErp.Match(x => (int?)x, () => (int?)null),
		                            PrezzoComplessivo = lavoro.PrezzoComplessivo,
		                            PrezzoUnitario = lavoro.PrezzoUnitario,
		                            Quantita = lavoro.Quantita.Match(x => (decimal?)x.Value, () => (decimal?)null),
		                            Rapporto = lavoro.Rapporto,
		                            TipoLavoro = lavoro.TipoLavoro,
		                            SmsAvvisoAnomalieInviato = scheda.TipiNotificheSmsInviate.Contains(TipoNotificaSms.AvvisoAnomalie.Codice),
		                            SmsAvvisoTermineLavoriInviato = scheda.TipiNotificheSmsInviate.Contains(TipoNotificaSms.AvvisoTermineLavori.Codice),
		                            SmsRingraziamentoVisitaInviato = scheda.TipiNotificheSmsInviate.Contains(TipoNotificaSms.RingraziamentoVisita.Codice),
		                        };
		            list.Add(model);
		        }
		    }
		
		    // The count passed here is the order total taken before paging, not the number of rows
		    // in the list.
		    return new PagedQueryResult<ExportOrdineDiLavoroQueryModel>(list, totcount);
		}
    }
}
