/*
 * Answers work-order queries by checking access through a validation context, then handing off to
 * injected query objects, repositories and a mapper. Most methods follow one pattern: create a
 * context, resolve the current user's centro, bind the scheda lookup to that centro, and read the
 * found values with ForceGetValue only inside the context's IfIsValid or IfIsValidAsync callback.
 * DatiSchedaLavoro and DatiSchedaLavoroLavoriPneumatici instead find the scheda by its DMC id with
 * no centro given, and build their models from repositories through MapAggregateToQueryModel. The
 * three lista-lavori methods pass their parameters straight to a view query. Each call creates and
 * disposes its own context, so calls share only the injected dependencies.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using NodaTime;

namespace Priberex.DmcPlus.Application.Services.QueryServices
{
    /// <summary>
    /// Holds no per-request state: the fields are set once in the constructor, and each method
    /// keeps its context, centro and scheda in locals.
    /// </summary>
    public class SchedaDiLavoroQueryService : ISchedaDiLavoroQueryService
    {
        /// <summary>
        /// schedaDiLavoroQuery serves the detail methods keyed by a scheda or its Id.
        /// schedaDiLavoroViewQuery serves the day list, the archive, the finished identifiers and
        /// the annual-km suggestion.
        /// </summary>
        private readonly ISchedaDiLavoroQuery schedaDiLavoroQuery;
        private readonly ISchedaDiLavoroViewQuery schedaDiLavoroViewQuery;
        private readonly IClienteQuery clienteQuery;
        private readonly IVeicoloQuery veicoloQuery;
        private readonly ILavoroViewQuery lavoroViewQuery;
        private readonly ILavoroSchedaDiLavoroViewQuery lavoroSchedaDiLavoroViewQuery;
        private readonly ILavoroAggiuntoDalTecnicoViewQuery lavoroAggiuntoDalTecnicoViewQuery;
        private readonly ILavoroAddizionaleViewQuery lavoroAddizionaleQuery;

        /// <summary>
        /// Creates every context used here and resolves centro, configuration, addetto, scheda,
        /// cliente and veicolo against it; each method later checks that same context before using
        /// the results.
        /// </summary>
        private readonly DmcApplicationServiceValidator validator;

		/// <summary>
		/// Both repositories are used only by the two DMC-id methods, which need the scheda's
		/// centro as an aggregate for its code and for mapping. tipoAlimentazioneQuery feeds only
		/// the vehicle mapping in DatiSchedaLavoro.
		/// </summary>
		private readonly ICentroRepository centroRepository;
		private readonly IProprietaRepository proprietaRepository;
		private readonly ITipoAlimentazioneQuery tipoAlimentazioneQuery;



		public SchedaDiLavoroQueryService(
            ISchedaDiLavoroQuery schedaDiLavoroQuery,
            ISchedaDiLavoroViewQuery schedaDiLavoroViewQuery,
            IClienteQuery clienteQuery,
            IVeicoloQuery veicoloQuery,
            ILavoroViewQuery lavoroViewQuery,
            ILavoroSchedaDiLavoroViewQuery lavoroSchedaDiLavoroViewQuery,
            DmcApplicationServiceValidator validator, 
            IProprietaRepository proprietaRepository,
            ICentroRepository centroRepository, 
            ILavoroAggiuntoDalTecnicoViewQuery lavoroAggiuntoDalTecnicoViewQuery,
            ILavoroAddizionaleViewQuery lavoroAddizionaleQuery,
            ITipoAlimentazioneQuery tipoAlimentazioneQuery

            )
        {
            this.schedaDiLavoroQuery = schedaDiLavoroQuery;
            this.schedaDiLavoroViewQuery = schedaDiLavoroViewQuery;
            this.clienteQuery = clienteQuery;
            this.veicoloQuery = veicoloQuery;
            this.lavoroViewQuery = lavoroViewQuery;
            this.lavoroSchedaDiLavoroViewQuery = lavoroSchedaDiLavoroViewQuery;
            this.validator = validator;
			this.centroRepository = centroRepository;
            this.lavoroAggiuntoDalTecnicoViewQuery = lavoroAggiuntoDalTecnicoViewQuery;
            this.lavoroAddizionaleQuery = lavoroAddizionaleQuery;
            this.tipoAlimentazioneQuery = tipoAlimentazioneQuery;
            this.proprietaRepository = proprietaRepository;
        }


        /// <summary>
        /// Resolves the centro, its configuration and the addetto from the current user, and needs
        /// all three for the day's list. The configuration lookup is bound to the centro result,
        /// and all three values are forced only inside the IfIsValidAsync callback.
        /// </summary>
        public async Task<QueryResult<GruppoRiepiloghiSchedaDiLavoroQueryModel>> SchedeDiLavoroDelGiornoAsync(GruppoRiepiloghiSchedaDiLavoroQueryParameters parameters)
        {
            using var context = validator.CreateContext();

            var centro = await validator.CentroDaUtenteCorrenteAsync(context);
            var configurazioneCentro = await centro.BindAsync(c => validator.ConfigurazioneCentroAsync(context, c));
            var addetto = await validator.AddettoDaUtenteCorrenteAsync(context);

            return await context.IfIsValidAsync(async () =>
                await schedaDiLavoroViewQuery.SchedeDiLavoroDelGiornoAsync(
                centro.ForceGetValue(), configurazioneCentro.ForceGetValue(), addetto.ForceGetValue(), parameters));
        }


        /// <summary>
        /// Finds the scheda by id within the current user's centro before reading its IdCliente.
        /// The B2B variant below repeats these steps and differs only in the cliente query it
        /// calls.
        /// </summary>
        public async Task<Maybe<DettaglioClienteB2C>> ClienteB2CSchedaDiLavoroAsync(Guid idSchedaDiLavoro)
        {
            using var context = validator.CreateContext();

            // The inner await yields the Maybe centro, and BindAsync runs the scheda lookup with
            // that centro on the same context, so IfIsValidAsync covers both lookups.
            var schedaDiLavoro = await (await validator.CentroDaUtenteCorrenteAsync(context))
                .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(idSchedaDiLavoro), c));

            return await context.IfIsValidAsync(async () =>
                await clienteQuery.DettaglioClienteB2C(schedaDiLavoro.ForceGetValue().IdCliente));
        }

        public async Task<Maybe<DettaglioClienteB2B>> ClienteB2BSchedaDiLavoroAsync(Guid idSchedaDiLavoro)
        {
            using var context = validator.CreateContext();

            var schedaDiLavoro = await (await validator.CentroDaUtenteCorrenteAsync(context))
                .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(idSchedaDiLavoro), c));

            return await context.IfIsValidAsync(async () =>
                await clienteQuery.DettaglioClienteB2B(schedaDiLavoro.ForceGetValue().IdCliente));
        }

        /// <summary>
        /// Unlike the centro-bound methods, finds the scheda by DMC id with no centro given, then
        /// resolves cliente and veicolo in a second, nested context. The result stays Nothing
        /// unless both contexts pass and the innermost callback assigns the built model to the
        /// captured local.
        /// </summary>
        public async Task<Maybe<SchedaLavoroDmcQueryModel>> DatiSchedaLavoro(Guid dmcId, bool includeSoftDelete)
        {
            using var context = validator.CreateContext();

            Maybe<SchedaLavoroDmcQueryModel> schedaLavoroDmc = new Nothing<SchedaLavoroDmcQueryModel>();

            // The work order id is passed as a string because the validator's finder also accepts
            // a CRM or an ERP code, both left null here.
            Maybe<RiepilogoSchedaDiLavoroApiQueryModel> schedaLavoro = await validator.FindSchedaLavoroApiAsync(context, centro: new Nothing<Centro>(), dmcId: dmcId.ToString(),
                    crmId: null, erpId: null, includeSoftDelete: includeSoftDelete);

            await context.IfIsValidAsync(async () =>
            {
                // Keeps the cliente and veicolo checks apart from the outer scheda check; the
                // model is built only if this inner context is valid, otherwise schedaLavoroDmc
                // keeps its initial Nothing.
                using var internalContext = validator.CreateContext();

                var scheda = schedaLavoro.ForceGetValue();
                // includeSoftDelete follows scheda.Cancellata, so a soft-deleted cliente is
                // searched for only when the scheda itself is cancelled.
                var cliente = await validator.FindClienteFromContextAsync(
                    internalContext,
                    centro: new Nothing<Centro>(),
                    dmcId: scheda.IdCliente.ToString(),
                    crmId: null,
                    erpId: null,
                    includeSoftDelete: scheda.Cancellata);

                Maybe<Veicolo> veicolo = new Nothing<Veicolo>();
                // IdVeicolo on this API model is a nullable Guid, so a scheda without a vehicle
                // skips the lookup. veicolo then stays Nothing, and the mapping below turns that
                // into a null Veicolo.
                if (scheda.IdVeicolo != null)
                {
                    veicolo = await validator.FindOrDefaultVeicoloFormContextAsync(
                        internalContext,
                        centro: new Nothing<Centro>(),
                        dmcId: scheda.IdVeicolo.Value.ToString(),
                        crmId: null,
                        erpId: null,
                        includeSoftDelete: scheda.Cancellata);
                }

                // All fuel types are loaded and handed to MapVeicolo, even when the scheda has no
                // vehicle.
                var tipiAlimentazione = await tipoAlimentazioneQuery.GetAllAsync();

                await internalContext.IfIsValidAsync(async () =>
                {
                    // The centro comes from the scheda's own IdCentro, not from the current user,
                    // and ForceGetValue expects the repository to find it.
                    var centro = (await centroRepository.FindAsync(Identity.From(scheda.IdCentro))).ForceGetValue();
                    var proprieta = await proprietaRepository.FindAsync(centro.IdProprieta);

                    // Scheda fields are copied unchanged, with KmAttuali becoming Km. Cliente is
                    // mapped against the scheda's centro; Veicolo is mapped with the cliente and
                    // the fuel types, or set to null when no vehicle was found.
                    schedaLavoroDmc = new SchedaLavoroDmcQueryModel
                    {
                        Appuntamento = scheda.Appuntamento,
                        Cancellata = scheda.Cancellata,
                        Cliente = MapAggregateToQueryModel.MapCliente(centro, cliente.ForceGetValue()),
                        CodiceCentro = centro.CodiceCentro.Codice,
                        DataCancellazione = scheda.DataCancellazione,
                        DataCreazione = scheda.DataCreazione,
                        DataProssimaRevisione = scheda.DataProssimaRevisione,
                        DataTermine = scheda.DataTermine,
                        DataUltimaModifica = scheda.DataUltimaModifica,
                        Identificativo = scheda.Identificativo,
                        Km = scheda.KmAttuali,
                        NumeroChiave = scheda.NumeroChiave,
                        NoteCliente = scheda.NoteCliente,
                        NoteInterne = scheda.NoteInterne,
                        Stato = scheda.Stato,
                        Veicolo = veicolo.Match(v => 
                            MapAggregateToQueryModel.MapVeicolo(centro, v, cliente.ForceGetValue(), tipiAlimentazione), 
                            () => null)
                    }.ToMaybe();
                });

                return;
            });

            // Awaiting Task.FromResult returns the captured value as it stands: either the built
            // model or the initial Nothing.
            return await Task.FromResult(schedaLavoroDmc).ConfigureAwait(false);
        }

        /// <summary>
        /// Finds the scheda by DMC id without soft-deleted records and checks that its state is
        /// InConsegna or Terminata. It then maps its tyre jobs using the scheda's own centro; the
        /// result stays Nothing unless the callback reaches the assignment.
        /// </summary>
        public async Task<Maybe<LavoriPneumaticiDmcQueryModel>> DatiSchedaLavoroLavoriPneumatici(Guid dmcId)
        {
            using var context = validator.CreateContext();
            Maybe<LavoriPneumaticiDmcQueryModel> lavoriPneumatici = new Nothing<LavoriPneumaticiDmcQueryModel>();
            Maybe<SchedaDiLavoro> schedaLavoro = await validator.FindSchedaLavoroAsync(context, centro: new Nothing<Centro>(), dmcId: dmcId.ToString(),
                    crmId: null, erpId: null, includeSoftDelete: false);

            await context.IfIsValidAsync(async () =>
            {
                var scheda = schedaLavoro.ForceGetValue();
                scheda.CheckStatiSchedaValidi(StatoSchedaDiLavoro.InConsegna, StatoSchedaDiLavoro.Terminata);
                var centro = (await centroRepository.FindAsync(scheda.IdCentro)).ForceGetValue();
                var proprieta = await proprietaRepository.FindAsync(centro.IdProprieta);

                lavoriPneumatici = MapAggregateToQueryModel.MapSchedaLavoroLavoriPneumatici(centro, scheda).ToMaybe();
                return;
            });

            return await Task.FromResult(lavoriPneumatici).ConfigureAwait(false);
        }

        public async Task<DettaglioAppuntamento> AppuntamentoAsync(Guid idSchedaDiLavoro)
        {
            using var context = validator.CreateContext();

            var schedaDiLavoro = await (await validator.CentroDaUtenteCorrenteAsync(context))
                .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(idSchedaDiLavoro), c));

            return await context.IfIsValidAsync(async () =>
                await schedaDiLavoroQuery.DettaglioAppuntamentoAsync(schedaDiLavoro.ForceGetValue().Id));
        }

        /// <summary>
        /// Builds the detail for the scheda's vehicle and overlays values known at this visit. The
        /// scheda's km and next-inspection date replace the vehicle's own, and the centro
        /// configuration decides whether the annual km and inversion reminders are filled in
        /// automatically.
        /// </summary>
        public async Task<Maybe<DettaglioVeicolo>> DettaglioVeicoloAsync(Guid idSchedaDiLavoro)
        {
            using var context = validator.CreateContext();

            Maybe<Centro> centro = await validator.CentroDaUtenteCorrenteAsync(context);
            Maybe<ConfigurazioneCentro> configurazioneCentro = await centro.BindAsync(c => validator.ConfigurazioneCentroAsync(context, c));
            Maybe<SchedaDiLavoro> schedaDiLavoro = await centro
                .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(idSchedaDiLavoro), c));

            return await context.IfIsValidAsync(async () =>
            {
                var scheda = schedaDiLavoro.ForceGetValue();
                // Here IdVeicolo is a Maybe on the aggregate, so a scheda without a vehicle
                // returns Nothing before any vehicle query runs.
                if(scheda.IdVeicolo is Nothing<Identity>)
                {
                    return new Nothing<DettaglioVeicolo>();
                }
                var veicolo = await veicoloQuery.DettaglioVeicolo(scheda.IdVeicolo.ForceGetValue());
                await veicolo.IfHasValueDoAsync(async v =>
                {
                    // Match turns an absent value into null, so a scheda with no recorded km or
                    // revision date clears these fields on the detail rather than keeping the
                    // vehicle's values.
                    v.KilometriAttuali = scheda.KilometriAttuali.Match(x => x.Value, default(int?));
                    v.DataProssimaRevisione = scheda.DataProssimaRevisione.Match(x => x, default(YearMonth?));

                    // The suggestion is always stored in KilometriPercorrenzaAnnuiSuggeriti, as
                    // null when the view query returns none.
                    var kilometriPercorrenzaAnnui = await schedaDiLavoroViewQuery
                        .ChilometriMediAnnuiBasatiSuUltimiDueAnniVeicoloAsync(Identity.From(v.Id));

                    v.KilometriPercorrenzaAnnuiSuggeriti = kilometriPercorrenzaAnnui.Match(x => x.Value, default(int?));

                    // The suggestion is copied into KilometriPercorrenzaAnnui only when it exists
                    // and the centro enables automatic filling; a missing configuration counts as
                    // disabled. For example, a suggestion of 12000 with the flag on sets both
                    // fields to 12000. With the flag off, only the suggested field becomes 12000
                    // and the entered value stays as the vehicle detail had it.
                    if (kilometriPercorrenzaAnnui is Just<Kilometri>)
                    {
                        if (configurazioneCentro.Match(cc => cc.CompilazioneAutomaticaKilometriPercorrenzaAnnui, false))
                        {
                            v.KilometriPercorrenzaAnnui = v.KilometriPercorrenzaAnnuiSuggeriti;
                        }
                    }

                    // The flag can only switch RichiamiPerLeInversioni on; with the flag off, the
                    // vehicle detail's value is kept.
                    if (configurazioneCentro.Match(cc => cc.CompilazioneAutomaticaRichiamiPerLeInversioni, false))
                    {
                        v.RichiamiPerLeInversioni = true;
                    }


                });
                // The detail is returned after the in-place changes, so the caller gets it with
                // the overlays applied, or Nothing when the vehicle query found no vehicle.
                return veicolo;
            });
        }

        public async Task<DettaglioIspezioneVeicolo> IspezioneVeicoloAsync(Guid idSchedaDiLavoro)
        {
            using var context = validator.CreateContext();

            var schedaDiLavoro = await (await validator.CentroDaUtenteCorrenteAsync(context))
               .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(idSchedaDiLavoro), c));

            return await context.IfIsValidAsync(async () =>
                await schedaDiLavoroQuery.DettaglioIspezioneVeicoloAsync(schedaDiLavoro.ForceGetValue().Id));
        }

        /// <summary>
        /// The three lista-lavori methods create no context and resolve no centro. They pass the
        /// parameters unchanged to the view query for plain jobs, technician-added jobs or
        /// additional jobs.
        /// </summary>
        public async Task<PagedQueryResult<ListaLavoriQueryModel>> ListaLavoriAsync(
            ListaLavoriQueryParameters parameters)
        {
            return await lavoroViewQuery.ListaLavoriAsync(parameters);
        }

        public async Task<PagedQueryResult<ListaLavoriQueryModel>> ListaLavoriAggiuntiDalTecnicoAsync(ListaLavoriQueryParameters parameters)
        {
            return await lavoroAggiuntoDalTecnicoViewQuery.ListaLavoriAsync(parameters);
        }

        public async Task<PagedQueryResult<ListaLavoriQueryModel>> ListaLavoriAddizionaliAsync(ListaLavoriQueryParameters parameters)
        {
            return await lavoroAddizionaleQuery.ListaLavoriAsync(parameters);
        }

        /// <summary>
        /// Uses the synchronous IfIsValid because DettaglioLavoro takes the loaded scheda and
        /// returns directly. The three methods that follow do the same for technician-added,
        /// additional and tyre jobs.
        /// </summary>
        public async Task<Maybe<DettaglioLavoro>> DettaglioLavoroAsync(Guid idSchedaDiLavoro, Guid idLavoro)
        {
            using var context = validator.CreateContext();

            var schedaDiLavoro = await (await validator.CentroDaUtenteCorrenteAsync(context))
                .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(idSchedaDiLavoro), c));

            return context.IfIsValid(() =>
            {
                var scheda = schedaDiLavoro.ForceGetValue();
                return schedaDiLavoroQuery.DettaglioLavoro(scheda, Identity.From(idLavoro));
            });
        }

        public async Task<Maybe<DettaglioLavoro>> DettaglioLavoroAggiuntoDaTecnicoAsync(Guid idSchedaDiLavoro, Guid idLavoro)
        {
            using var context = validator.CreateContext();

            var schedaDiLavoro = await (await validator.CentroDaUtenteCorrenteAsync(context))
                .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(idSchedaDiLavoro), c));

            return context.IfIsValid(() =>
            {
                var scheda = schedaDiLavoro.ForceGetValue();
                return schedaDiLavoroQuery.DettaglioLavoroAggiuntoDaTecnico(scheda, Identity.From(idLavoro));
            });
        }

        public async Task<Maybe<DettaglioLavoro>> DettaglioLavoroAddizionaleAsync(Guid idSchedaDiLavoro, Guid idLavoro)
        {
            using var context = validator.CreateContext();

            var schedaDiLavoro = await (await validator.CentroDaUtenteCorrenteAsync(context))
                .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(idSchedaDiLavoro), c));

            return context.IfIsValid(() =>
            {
                var scheda = schedaDiLavoro.ForceGetValue();
                return schedaDiLavoroQuery.DettaglioLavoroAddizionale(scheda, Identity.From(idLavoro));
            });
        }

        public async Task<Maybe<DettaglioLavoroPneumatici>> DettaglioLavoroPneumaticiAsync(Guid idSchedaDiLavoro, Guid idLavoro)
        {
            using var context = validator.CreateContext();

            var schedaDiLavoro = await (await validator.CentroDaUtenteCorrenteAsync(context))
                .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(idSchedaDiLavoro), c));

            return context.IfIsValid(() =>
            {
                var scheda = schedaDiLavoro.ForceGetValue();
                return schedaDiLavoroQuery.DettaglioLavoroPneumatici(scheda, Identity.From(idLavoro));
            });
        }

        /// <summary>
        /// Uses the same centro-bound scheda lookup, but the view query computes the summary from
        /// the whole scheda rather than from its Id.
        /// </summary>
        public async Task<RiepilogoLavoriQueryModel> RiepilogoLavoriAsync(Guid idSchedaDiLavoro)
        {
            using var context = validator.CreateContext();

            var schedaDiLavoro = await (await validator.CentroDaUtenteCorrenteAsync(context))
                .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(idSchedaDiLavoro), c));

            return await context.IfIsValidAsync(async () =>
            {
                var scheda = schedaDiLavoro.ForceGetValue();
                return await lavoroSchedaDiLavoroViewQuery.RiepilogoLavoriAsync(scheda);
            });
        }

        /// <summary>
        /// The query returns a plain model here, which ToMaybe wraps to fit the method's Maybe
        /// result.
        /// </summary>
        public async Task<Maybe<GestisciPneumaticiQueryModel>> PneumaticiDaGestire(Guid idSchedaDiLavoro)
        {
            using var context = validator.CreateContext();

            var schedaDiLavoro = await (await validator.CentroDaUtenteCorrenteAsync(context))
                .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(idSchedaDiLavoro), c));

            return context.IfIsValid(() =>
            {
                var scheda = schedaDiLavoro.ForceGetValue();
                return schedaDiLavoroQuery.PneumaticiDaGestire(scheda).ToMaybe();
            });
        }

        /// <summary>
        /// This method and the signature and acceptance methods below pass only the scheda's Id to
        /// schedaDiLavoroQuery, after the scheda has been found within the current user's centro.
        /// </summary>
        public async Task<DettaglioNoteCliente> NoteClienteAsync(Guid idSchedaDiLavoro)
        {
            using var context = validator.CreateContext();

            var schedaDiLavoro = await (await validator.CentroDaUtenteCorrenteAsync(context))
                .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(idSchedaDiLavoro), c));

            return await context.IfIsValidAsync(async () =>
                await schedaDiLavoroQuery.DettaglioNoteClienteAsync(schedaDiLavoro.ForceGetValue().Id));
        }

        public async Task<DettaglioFirmaSchedaDiLavoro> FirmaAsync(Guid idSchedaDiLavoro)
        {
            using var context = validator.CreateContext();

            var schedaDiLavoro = await (await validator.CentroDaUtenteCorrenteAsync(context))
                .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(idSchedaDiLavoro), c));

            return await context.IfIsValidAsync(async () =>
                await schedaDiLavoroQuery.DettaglioFirmaAsync(schedaDiLavoro.ForceGetValue().Id));
        }

        public async Task<DettaglioAccettazioneLavoriSchedaDiLavoro> AccettazioneLavoriAsync(Guid idSchedaDiLavoro)
        {
            using var context = validator.CreateContext();

            var schedaDiLavoro = await (await validator.CentroDaUtenteCorrenteAsync(context))
                .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(idSchedaDiLavoro), c));

            return await context.IfIsValidAsync(async () =>
                await schedaDiLavoroQuery.DettaglioAccettazioneLavoriAsync(schedaDiLavoro.ForceGetValue().Id));
        }

        /// <summary>
        /// Scopes the archive to the current user's centro, which is forced inside the callback and
        /// passed along with the paging parameters.
        /// </summary>
        public async Task<PagedQueryResult<ArchivioQueryModel>> ListaArchivioAsync(ArchivioQueryParameters parameters)
        {
            using var context = validator.CreateContext();

            var centro = await validator.CentroDaUtenteCorrenteAsync(context);

            return await context.IfIsValidAsync(async () =>
                await schedaDiLavoroViewQuery.ListaArchivioAsync(centro.ForceGetValue(), parameters));
        }

        /// <summary>
        /// Not tied to any centro: validates the date, then lists the identifiers of the schede
        /// finished on that day.
        /// </summary>
        public async Task<IEnumerable<string>> GetIdentificativiSchedeDiLavoroTerminateAsync(DateTime date)
        {
            using var context = validator.CreateContext();

            // Keeps only year, month and day, dropping time of day and DateTimeKind without any
            // time-zone conversion; a value at 23:30 and one at 00:05 on the same day give the
            // same LocalDate.
            var data = new LocalDate(date.Year, date.Month, date.Day);
            // The date check uses the same context that guards the list query below.
            validator.VerificaDataTermineSchedeTerminate(context, data);

            return await context.IfIsValidAsync(async () =>
                await schedaDiLavoroViewQuery.ListaIdentificativiSchedeDiLavoroTerminate(data));
        }

        /// <summary>
        /// Needs the centro configuration as well as the scheda; both are bound to the same centro
        /// result and forced inside the callback. The B2B variant below differs only in the query
        /// method it calls.
        /// </summary>
        public async Task<Maybe<DettaglioClienteVeicoloB2C>> ClienteVeicoloB2CSchedaDiLavoroAsync(Guid idSchedaDiLavoro)
        {
            using var context = validator.CreateContext();

            Maybe<Centro> centro = await validator.CentroDaUtenteCorrenteAsync(context);
            Maybe<ConfigurazioneCentro> configurazioneCentro = await centro.BindAsync(c => validator.ConfigurazioneCentroAsync(context, c));
            Maybe<SchedaDiLavoro> schedaDiLavoro = await centro
                .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(idSchedaDiLavoro), c));

            return await context.IfIsValidAsync(async () =>
                await schedaDiLavoroQuery.DettaglioClienteVeicoloB2C(schedaDiLavoro.ForceGetValue().Id, configurazioneCentro.ForceGetValue()));
        }

        public async Task<Maybe<DettaglioClienteVeicoloB2B>> ClienteVeicoloB2BSchedaDiLavoroAsync(Guid idSchedaDiLavoro)
        {
            using var context = validator.CreateContext();

            Maybe<Centro> centro = await validator.CentroDaUtenteCorrenteAsync(context);
            Maybe<ConfigurazioneCentro> configurazioneCentro = await centro.BindAsync(c => validator.ConfigurazioneCentroAsync(context, c));
            Maybe<SchedaDiLavoro> schedaDiLavoro = await centro
                .BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(idSchedaDiLavoro), c));

            return await context.IfIsValidAsync(async () =>
                await schedaDiLavoroQuery.DettaglioClienteVeicoloB2B(schedaDiLavoro.ForceGetValue().Id, configurazioneCentro.ForceGetValue()));
        }
    }
}
