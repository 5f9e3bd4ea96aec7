/*
 * Builds read models of a master check linked to a work sheet, looked up by the work sheet id.
 * Every public method except GetUsuraFinta first calls InitBaseComponents and continues only when
 * it returns true. Otherwise it returns Nothing, or an empty model in one case. The results are
 * then read from the instance fields masterCheck, schedaDiLavoro, schedaDiLavoroFull and
 * dettaglioVeicolo, which all the builder methods share. GetMasterCheck assembles the full model
 * in timed stages, while the PerSync methods return single slices of it.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public partial class MasterCheckQuery : EFAggregateRootQuery<MasterCheck>, IMasterCheckQuery
{
    private readonly IMarcaPneumaticoQuery marcaPneumaticoQuery;
    private readonly IPneumaticoQuery pneumaticoQuery;
    private readonly ISchedaDiLavoroQuery schedaDiLavoroFullQuery;
    private readonly IMasterCheckSchedaDiLavoroConPneumaticiViewQuery schedaDiLavoroQuery;
    private readonly IVeicoloQuery veicoloQuery;
    private readonly ILavoroViewQuery lavoroViewQuery;
    private readonly ILavoroAggiuntoDalTecnicoViewQuery lavoroAggiuntoDalTecnicoViewQuery;
    private readonly ILavoroAddizionaleViewQuery lavoroAddizionaleViewQuery;
    private readonly ITipoAlimentazioneQuery tipoAlimentazioneQuery;

    /// <summary>
    /// State for the work sheet being read, shared by the builder methods. Each public method reads
    /// it only after its InitBaseComponents call returns true, and it stays on the instance between
    /// calls.
    /// </summary>
    private IEnumerable<MarcaPneumaticoQueryModel> marche;
    private DettaglioVeicolo dettaglioVeicolo;
    private MasterCheck masterCheck;
    private SchedaDiLavoro schedaDiLavoroFull;
    private MasterCheckSchedaDiLavoroViewModel schedaDiLavoro;

    public MasterCheckQuery(IDbContextAccess dbContextAccess,
        IMarcaPneumaticoQuery marcaPneumaticoQuery,
        IPneumaticoQuery pneumaticoQuery,
        ISchedaDiLavoroQuery schedaDiLavoroFullQuery,
        IMasterCheckSchedaDiLavoroConPneumaticiViewQuery schedaDiLavoroQuery,
        IVeicoloQuery veicoloQuery,
        ILavoroViewQuery lavoroViewQuery,
        ILavoroAggiuntoDalTecnicoViewQuery lavoroAggiuntoDalTecnicoViewQuery,
        ILavoroAddizionaleViewQuery lavoroAddizionaleViewQuery,
        ITipoAlimentazioneQuery tipoAlimentazioneQuery) : base(dbContextAccess)
    {
        this.marcaPneumaticoQuery = marcaPneumaticoQuery;
        this.pneumaticoQuery = pneumaticoQuery;
        this.schedaDiLavoroFullQuery = schedaDiLavoroFullQuery;
        this.schedaDiLavoroQuery = schedaDiLavoroQuery;
        this.veicoloQuery = veicoloQuery;
        this.lavoroViewQuery = lavoroViewQuery;
        this.lavoroAggiuntoDalTecnicoViewQuery = lavoroAggiuntoDalTecnicoViewQuery;
        this.lavoroAddizionaleViewQuery = lavoroAddizionaleViewQuery;
        this.tipoAlimentazioneQuery = tipoAlimentazioneQuery;
    }

    /// <summary>
    /// Returns the master check for a work sheet, or Nothing when InitBaseComponents fails. isLight
    /// trims the result: it skips the work items and the dismounted wear checks, and it is passed
    /// to the tyre, brake and base check builders. The four lamp code lists go to the lamp check as
    /// exclusions, and customer goes only to the brake check.
    /// </summary>
    public async Task<Maybe<MasterCheckQueryModel>> GetMasterCheck(Identity idSchedaDiLavoro, bool isLight = false,
        IEnumerable<string> codiciLampadeAnterioriEsclusi = null, IEnumerable<string> codiciLampadeLateraliEsclusi = null,
        IEnumerable<string> codiciLampadePosterioriEsclusi = null, IEnumerable<string> codiciLampadeCentraliEsclusi = null, string customer = "")
    {
        // Nulls become empty sequences, so the lamp check always receives a sequence even when the
        // caller omits these arguments.
        codiciLampadeAnterioriEsclusi ??= Enumerable.Empty<string>();
        codiciLampadeLateraliEsclusi ??= Enumerable.Empty<string>();
        codiciLampadePosterioriEsclusi ??= Enumerable.Empty<string>();
        codiciLampadeCentraliEsclusi ??= Enumerable.Empty<string>();
        // start anchors the total time, and now is reset after each stage so every logged figure
        // covers only that stage. For example, a 120 ms database read logs "Tempo per lettura dati
        // da db: 120ms".
        DateTime start = DateTime.Now;
        var now = DateTime.Now;
        var tempi = "Inizio: " + now.ToString("HH:mm:ss:ffff") + Environment.NewLine;
        var result = await InitBaseComponents(idSchedaDiLavoro);
        var ts = DateTime.Now.Subtract(now);
        now = DateTime.Now;
        tempi += $"Tempo per lettura dati da db: {ts.TotalMilliseconds}ms" + Environment.NewLine;
        if (result)
        {
            // The vehicle details must be loaded before the anti-theft bolt and fuel type checks
            // are built, because both read dettaglioVeicolo.
            await LoadDettaglioVeicolo();
            var posizioneBulloneAntifurto = CreateControlloPosizioneBulloneAntifurto(dettaglioVeicolo);
            var tipoAlimentazione = await CreateControlloTipoAlimentazione(dettaglioVeicolo);
            var mc = new MasterCheckQueryModel
            {
                Id = masterCheck.Id.Value,
                IdSchedaDiLavoro = masterCheck.IdSchedaDiLavoro.Value,
                UltimaModifica = masterCheck.LastModifiedDate,
                MasterCheckValidato = masterCheck.Validato,
                ChilometraggioValidato = masterCheck.ChilometriValidati,
                Chilometraggio = schedaDiLavoro.KilometriAttuali.Match(x => x.Value, 0),
                MasterCheckHaErrori = masterCheck.ValidatoConErrori,
                AddettoValidazioneChilometri = masterCheck.FirmaValidazioneChilometri.Match(
                    f => f.CognomeAddetto + " " + f.NomeAddetto, () => null),
                DataValidazioneChilometri = masterCheck.FirmaValidazioneChilometri.Match(f => f.Data,
                    () => (LocalDateTime?) null),

                AddettoPrimaValidazione = masterCheck.FirmaPrimaValidazione.Match(
                    f => f.CognomeAddetto + " " + f.NomeAddetto, () => null),
                DataPrimaValidazione = masterCheck.FirmaPrimaValidazione.Match(f => f.Data, () => (LocalDateTime?) null),

                AddettoUltimaValidazione = masterCheck.FirmaUltimaValidazione.Match(
                    f => f.CognomeAddetto + " " + f.NomeAddetto, () => null),
                DataUltimaValidazione = masterCheck.FirmaUltimaValidazione.Match(f => f.Data, () => (LocalDateTime?) null),

                Note = schedaDiLavoro.NoteCliente.Match(x => x.Valore, string.Empty),
                NoteInterne = schedaDiLavoro.NoteInterne.Match(x => x.Valore, string.Empty),

                PneumaticiInSolaLettura = schedaDiLavoro.LavoriEPneumaticiInSolaLettura,
                NumeroChiave = schedaDiLavoro.NumeroChiave,
                PosizioneBulloneAntifurto = posizioneBulloneAntifurto,
                TipoAlimentazione = tipoAlimentazione
            };

            ts = DateTime.Now.Subtract(now);
            now = DateTime.Now;
            tempi += $"Tempo per creazione dati base: {ts.TotalMilliseconds}ms" + Environment.NewLine;

            // The detailed checks are built only when the kilometres are validated or a light
            // result is requested. Otherwise the model carries just the base data, and
            // MastercheckCaricato is not set here.
            if (mc.ChilometraggioValidato || isLight)
            {
                mc.MastercheckCaricato = true;

                await LoadDettaglioVeicolo();

                ts = DateTime.Now.Subtract(now);
                now = DateTime.Now;
                tempi += $"Tempo per lettura veicolo da db: {ts.TotalMilliseconds}ms" + Environment.NewLine;

                // Four wheels is the fallback. Only the Moto and TrasportoLeggero type codes
                // override it, so any other vehicle type code stays four-wheeled.
                mc.TipoVeicolo = TipologiaVeicolo.Quattro_Ruote;

                if (dettaglioVeicolo.Tipo == TipoVeicolo.Moto.Codice)
                {
                    mc.TipoVeicolo = TipologiaVeicolo.Due_Ruote;
                }
                else if (dettaglioVeicolo.Tipo == TipoVeicolo.TrasportoLeggero.Codice)
                {
                    mc.TipoVeicolo = TipologiaVeicolo.Trasporto_Leggero;
                }

                mc.ControlliBase = CreaControlliBaseMasterCheck(isLight);

                ts = DateTime.Now.Subtract(now);
                now = DateTime.Now;
                tempi += $"Tempo per creazione controlli base: {ts.TotalMilliseconds}ms" + Environment.NewLine;

                // Each sub-check is built only if the base checks contain its code. For example, a
                // base list without "FR" yields no brake check, and no brake timing line is
                // logged.
                if (mc.ControlliBase.Any(x => x.Codice == "PN"))
                {
                    mc.ControlloPneumatici = CreaControlloPneumatici(isLight);

                    ts = DateTime.Now.Subtract(now);
                    now = DateTime.Now;
                    tempi += $"Tempo per creazione controllo pneumatici: {ts.TotalMilliseconds}ms" + Environment.NewLine;
                }

                if (mc.ControlliBase.Any(x => x.Codice == "FR"))
                {
                    mc.ControlloFreni = CreaControlloFreni(isLight, customer);
                    ts = DateTime.Now.Subtract(now);
                    now = DateTime.Now;
                    tempi += $"Tempo per creazione controllo freni: {ts.TotalMilliseconds}ms" + Environment.NewLine;
                }

                if (mc.ControlliBase.Any(x => x.Codice == "LA"))
                {
                    mc.ControlloLampade = CreaControlloLampade(codiciLampadeAnterioriEsclusi, codiciLampadeLateraliEsclusi,
                        codiciLampadePosterioriEsclusi, codiciLampadeCentraliEsclusi);

                    ts = DateTime.Now.Subtract(now);
                    now = DateTime.Now;
                    tempi += $"Tempo per creazione controllo lampade: {ts.TotalMilliseconds}ms" + Environment.NewLine;
                }

                // Work items are read only for a master check validated with or without errors,
                // and never in light mode. The timing line below is logged even when this load is
                // skipped.
                if (masterCheck.Validato || masterCheck.ValidatoConErrori)
                {
                    if (!isLight)
                        mc.Lavori = await GetLavori(idSchedaDiLavoro);
                }

                ts = DateTime.Now.Subtract(now);
                now = DateTime.Now;
                tempi += $"Tempo per caricamento lavori da db: {ts.TotalMilliseconds}ms" + Environment.NewLine;

                // Both in-use wear checks come from the same call with a null first argument, so
                // front and rear start out alike. The dismounted pair is added only outside light
                // mode, built with isLight false.
                mc.ControlloUsuraAnterioreInUso = CreateControlloUsura(null, isLight, false);
                mc.ControlloUsuraPosterioreInUso = CreateControlloUsura(null, isLight, false);

                if (!isLight)
                {
                    mc.ControlloUsuraAnterioreSmontati = CreateControlloUsura(null, false, false);
                    mc.ControlloUsuraPosterioreSmontati = CreateControlloUsura(null, false, false);
                }

                ts = DateTime.Now.Subtract(now);
                now = DateTime.Now;
                tempi += $"Tempo per creazione controlli usure finte: {ts.TotalMilliseconds}ms" + Environment.NewLine;

                // The total is measured from start and written only on this branch. When the
                // detailed checks are skipped, the log ends after the base data stage.
                ts = DateTime.Now.Subtract(start);
                tempi += $"Tempo totale: {ts.TotalMilliseconds}" + Environment.NewLine;
            }

            // The timing log is attached whether or not the detailed checks were built.
            mc.Tempi = tempi;

            return mc.ToMaybe();
        }
        return new Nothing<MasterCheckQueryModel>();
    }

    /// <summary>
    /// Lists the problems found on the work sheet, reading schedaDiLavoroFull after
    /// InitBaseComponents succeeds with its second argument set to true.
    /// </summary>
    public async Task<Maybe<ListaProblemiRilevatiQueryModel>> GetProblemiRilevati(Identity idSchedaDiLavoro)
    {
        var result = await InitBaseComponents(idSchedaDiLavoro, true);

        if (result)
        {
            // The control whose code is CodiceControlloAltro, or null when the master check has
            // none; a null here makes every IsAltro false.
            var controlloAltro = masterCheck.Controlli.FirstOrDefault(x => x.CodiceControllo == ControlloMasterCheckQueryModel.CodiceControlloAltro);

            // The Select is lazy: it runs when the caller enumerates ProblemiRilevati and reads
            // the fields at that moment. Missing ids become Guid.Empty and missing texts become
            // empty strings. A problem without a control id is compared as Identity.Empty.
            // IdLavoroAddizionale is the first additional work pointing at the problem, or null
            // when none does.
            var problemiRilevati = new ListaProblemiRilevatiQueryModel
            {
                Note = schedaDiLavoroFull.NoteCliente.Match(x => x.Valore, string.Empty),
                ProblemiRilevati = schedaDiLavoroFull.ProblemiRilevati.Select(x =>
                    new DettaglioProblemaRilevato
                    {
                        Id = x.Id.Value,
                        IdControlloMasterCheck = x.IdControlloMasterCheck.Match(a => a.Value, Guid.Empty),
                        DescrizioneTipologia = x.DescrizioneTipologiaControllo,
                        DescrizionePosizione = x.DescrizionePosizioneControllo.Match(d => d, string.Empty),
                        Descrizioni = x.DescrizioniProblemiRilevati.Select(m => m.Descrizione),
                        Risposta = RispostaProblemaRilevatoLookUp.Parse(x.Risposta.Codice),
                        IdLavoroAddizionale = schedaDiLavoroFull.LavoriAddizionali.FirstOrDefault(l => l.IdProblemaRilevato == x.Id)?.Id.Value,
                        HaCommentoOFoto = ProblemaHaCommentoOFoto(x.Id),
                        IsAltro = controlloAltro != null && controlloAltro.Id == x.IdControlloMasterCheck.Else(Identity.Empty),
                        CodiceControllo = x.CodiceControllo,
                        CodicePosizione = x.Posizione.Match(c => c.Codice, string.Empty)
                    })
            };

            return problemiRilevati.ToMaybe();
        }

        return new Nothing<ListaProblemiRilevatiQueryModel>();
    }

    /// <summary>
    /// Builds a wear check with no work sheet data and no database read; awaiting a completed task
    /// only keeps the method asynchronous.
    /// </summary>
    public async Task<ControlloMasterCheckQueryModel> GetUsuraFinta()
    {
        await Task.CompletedTask;
        return CreateControlloUsura(null, false, false);
    }

    /// <summary>
    /// Unlike the other lookups, a failed load here yields an empty CommentoFotoDaProblema instead
    /// of Nothing.
    /// </summary>
    public async Task<CommentoFotoDaProblema> GetCommentoFotoDaProblema(Identity idSchedaDiLavoro, Identity idProblema)
    {
        var result = await InitBaseComponents(idSchedaDiLavoro, true);

        if (result)
        {
            return GetCommentoEFoto(idProblema);
        }

        return new CommentoFotoDaProblema();
    }

    /// <summary>
    /// Returns only the ids and the mileage for synchronisation, with 0 when no mileage is
    /// recorded.
    /// </summary>
    public async Task<Maybe<MasterCheckChilometraggioPerSyncQueryModel>> GetChilometraggioPerSync(Identity idSchedaDiLavoro)
    {
        var result = await InitBaseComponents(idSchedaDiLavoro);
        if (result)
        {
            return new MasterCheckChilometraggioPerSyncQueryModel
            {
                Id = masterCheck.Id.Value,
                IdSchedaDiLavoro = masterCheck.IdSchedaDiLavoro.Value,
                ChilometraggioValidato = masterCheck.ChilometriValidati,
                Chilometraggio = schedaDiLavoro.KilometriAttuali.Match(x => x.Value, 0)
            }.ToMaybe();
        }
        return new Nothing<MasterCheckChilometraggioPerSyncQueryModel>();
    }

    /// <summary>
    /// Note becomes an empty string when the work sheet has no customer notes.
    /// </summary>
    public async Task<Maybe<MasterCheckNotePerSyncQueryModel>> GetNotePerSync(Identity idSchedaDiLavoro)
    {
        var result = await InitBaseComponents(idSchedaDiLavoro);
        if (result)
        {
            return new MasterCheckNotePerSyncQueryModel
            {
                Id = masterCheck.Id.Value,
                IdSchedaDiLavoro = masterCheck.IdSchedaDiLavoro.Value,
                Note = schedaDiLavoro.NoteCliente.Match(x => x.Valore, string.Empty)
            }.ToMaybe();
        }
        return new Nothing<MasterCheckNotePerSyncQueryModel>();
    }

    public async Task<Maybe<ControlloMasterCheckQueryModel>> GetControlloPneumaticiPerSync(Identity idSchedaDiLavoro)
    {
        // This and the brake variant pass true as the third argument and build their check with
        // isLight false.
        var result = await InitBaseComponents(idSchedaDiLavoro, false, true);
        if (result)
        {
            return CreaControlloPneumatici(false).ToMaybe();
        }
        return new Nothing<ControlloMasterCheckQueryModel>();
    }

    /// <summary>
    /// customer is passed through unchanged to the brake check builder.
    /// </summary>
    public async Task<Maybe<ControlloMasterCheckQueryModel>> GetControlloFreniPerSync(Identity idSchedaDiLavoro, string customer = "")
    {
        var result = await InitBaseComponents(idSchedaDiLavoro, false, true);
        if (result)
        {
            return CreaControlloFreni(false, customer).ToMaybe();
        }
        return new Nothing<ControlloMasterCheckQueryModel>();
    }
}
