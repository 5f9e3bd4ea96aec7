/*
 * Builds a paged export of work sheets, each with a derived list of exported checks.
 * ListaSchedeDiLavoroAsync filters the base view by property or centre selection and by inclusive
 * date ranges. It counts the matches, takes one page ordered by Id, then fetches control rows for
 * that page's ids through the injected control query. For each sheet it copies the sheet fields
 * and adds exported checks: generic checks grouped by check id, plus tyre (PN), lamp (LA) and up
 * to four brake rows built from the nested data of the sheet's first control row. ExtraWorks
 * attaches a response code and its paired validator string only to negative outcomes.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using PosizionePneumatico = Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.PosizionePneumatico;
using NodaTime;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class ExportSchedaDiLavoroMasterCheckViewQuery : EFQuery<ExportSchedaDiLavoroMasterCheckView>, IExportSchedaDiLavoroMasterCheckViewQuery
{
    /// <summary>
    /// Supplies the control rows for a page of sheets; it is called once per page, after the page's
    /// sheet ids are known.
    /// </summary>
    private readonly IExportControlloMasterCheckViewQuery exportControlloMasterCheckViewQuery;

    public ExportSchedaDiLavoroMasterCheckViewQuery(IDbContextAccess dbContextAccess, IExportControlloMasterCheckViewQuery exportControlloMasterCheckViewQuery)
        : base(dbContextAccess)
    {
        this.exportControlloMasterCheckViewQuery = exportControlloMasterCheckViewQuery;
    }

    /// <summary>
    /// Picks the response to report for one check, in a fixed priority: LavoroAccettato, then
    /// LavoroPosticipato, then LavoroRifiutato, then LavoroProgrammato. The second item returned is
    /// the string paired with the chosen response, and callers pass ValidatoDa there. Example: with
    /// esito Negativo and pairs [(LavoroPosticipato, "A"), (LavoroAccettato, "B")], the result is
    /// (LavoroAccettato code, "B"), because Accettato is checked first whatever its position in the
    /// list.
    /// </summary>
    private static (string codice, string extraWorks) ExtraWorks(IEnumerable<(TipoRispostaProblemaRilevato, string)> risposte, string esito)
    {
        // Non-negative outcomes carry no response, so the result is an empty code with a null
        // second item.
        if (esito != TipoEsitoControlloMasterCheck.Negativo.Codice)
            return (string.Empty, null);

        var risposta = risposte.FirstOrDefault(x => x.Item1 == TipoRispostaProblemaRilevato.LavoroAccettato);
        // FirstOrDefault on a value tuple yields (null, null) when nothing matches, so this test
        // separates a found response from an absent one.
        if (risposta.Item1 != null || risposta.Item2 != null)
            return (risposta.Item1.Codice, risposta.Item2);
        risposta = risposte.FirstOrDefault(x => x.Item1 == TipoRispostaProblemaRilevato.LavoroPosticipato);
        if (risposta.Item1 != null || risposta.Item2 != null)
            return (risposta.Item1.Codice, risposta.Item2);
        risposta = risposte.FirstOrDefault(x => x.Item1 == TipoRispostaProblemaRilevato.LavoroRifiutato);
        if (risposta.Item1 != null || risposta.Item2 != null)
            return (risposta.Item1.Codice, risposta.Item2);
        risposta = risposte.FirstOrDefault(x => x.Item1 == TipoRispostaProblemaRilevato.LavoroProgrammato);
        if (risposta.Item1 != null || risposta.Item2 != null)
            return (risposta.Item1.Codice, risposta.Item2);

        // Reached on empty input or when only other response types are present, such as
        // NonComunicato itself. The result is the NonComunicato code with a null second item.
        return (TipoRispostaProblemaRilevato.NonComunicato.Codice, null);
    }

    /// <summary>
    /// Single-pair form used by the brake rows. When no problem row matched, they pass
    /// NonComunicato, which matches none of the four searches and falls through to the
    /// NonComunicato result.
    /// </summary>
    private static (string Codice, string ExtraWorks) ExtraWorks((TipoRispostaProblemaRilevato, string) risposta, string esito)
        => ExtraWorks(new List<(TipoRispostaProblemaRilevato, string)> { risposta }, esito);

    public async Task<PagedQueryResult<ExportSchedaDiLavoroQueryModel>> ListaSchedeDiLavoroAsync(ExportSchedaDiLavoroQueryParameters parameters)
    {
        var query = BuildBaseQuery(true);
        // The property selection takes precedence: centre ids are applied only when no property
        // ids are given, and with both empty no scope filter is applied.
        if (parameters.IdsProprietaSelezionate.Any())
                        query = query.Where(x => parameters.IdsProprietaSelezionate.Select(Identity.From).Contains(x.IdProprieta));
        else if (parameters.IdsCentriSelezionati.Any())
                        query = query.Where(x => parameters.IdsCentriSelezionati.Select(Identity.From).Contains(x.IdCentro));
        // Each bound is inclusive and is applied only when set, so either end of every range can
        // be left open.
        if (parameters.DataAppuntamentoDal is not null)
            query = query.Where(x => x.DataAppuntamento >= parameters.DataAppuntamentoDal);
        if (parameters.DataAppuntamentoAl is not null)
            query = query.Where(x => x.DataAppuntamento <= parameters.DataAppuntamentoAl);
        if (parameters.DataTermineDal is not null)
            query = query.Where(x => x.DataChiusura >= parameters.DataTermineDal);
        if (parameters.DataTermineAl is not null)
            query = query.Where(x => x.DataChiusura <= parameters.DataTermineAl);
        // The column is cast to nullable so it compares directly with the nullable parameter
        // inside the expression.
        if (parameters.DataCreazioneDal is not null)
            query = query.Where(x => ((LocalDate?)x.DataCreazione) >= parameters.DataCreazioneDal);
        if (parameters.DataCreazioneAl is not null)
            query = query.Where(x => ((LocalDate?)x.DataCreazione) <= parameters.DataCreazioneAl);
        if (parameters.DataUltimaModificaDal is not null)
            query = query.Where(x => ((LocalDate?)x.DataUltimaModifica) >= parameters.DataUltimaModificaDal);
        if (parameters.DataUltimaModificaAl is not null)
            query = query.Where(x => ((LocalDate?)x.DataUltimaModifica) <= parameters.DataUltimaModificaAl);
        // The count is taken before ordering and paging, so totalCount covers every matching sheet
        // and not just the page.
        var totalCount = await query.CountAsync();

        // Ordering by Id keeps pages stable across Skip calls. A Take of zero or less means no
        // limit: int.MaxValue is used in its place.
        var schede = await query.OrderBy(x => x.Id).Skip(parameters.Skip).Take(parameters.Take > 0 ? parameters.Take : int.MaxValue).ToListAsync();

        // This enumerates the already loaded page in memory, so only the ids of the sheets on this
        // page are passed on.
        var ids = schede.Select(x => x.Id);

        // Control rows are fetched for just this page's sheets; the filter parameters are
        // forwarded together with the ids.
        var controlli = await exportControlloMasterCheckViewQuery.ListaControlliAsync(parameters, ids);

        List<ExportSchedaDiLavoroQueryModel> result = new();

        // These codes are left out of the generic grouping because their rows are rebuilt below
        // from nested tyre, brake and lamp data. Brakes appear as FRDA, FRPA, FRDP and FRPP rather
        // than FR.
        List<string> codiciControlliSpeciali = new() { "PN", "FR", "LA" };

        for (int i = 0; i < schede.Count; i++)
        {
            var scheda = schede[i];
            // This is a deferred filter over all page rows, so it is re-evaluated each time it is
            // enumerated below.
            var controlliScheda = controlli.Where(c => c.IdSchedaDiLavoro == scheda.Id);
            // DataOraAppuntamento is the appointment date at midnight plus the hour and minute of
            // the appointment time. For example, a time of 14:30 adds 14 hours and 30 minutes, and
            // a missing time leaves midnight. DataProssimaRevisione keeps only the year and month,
            // set to day 1, and absent optional values become null.
            var resultItem = new ExportSchedaDiLavoroQueryModel
            {
                IdSchedaDiLavoro = scheda.Id.Value,
                Configurazione = scheda.VersioneLight ? "Light" : "Standard",
                TipoMasterCheck = scheda.NomeTemplateMasterCheck,
                CodiceCentro = scheda.CodiceCentro.Codice,
                Stato = scheda.Stato.Codice,
                NomeCentro = scheda.NomeCentro,
                ComuneCentro = scheda.ComuneCentro,
                ProvinciaCentro = scheda.ProvinciaCentro,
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
                DataProssimaRevisione = scheda.DataProssimaRevisione.Match(
                    x => DateTime.SpecifyKind(new(x.Year, x.Month, 1), DateTimeKind.Unspecified),
                    () => (DateTime?)null),
                ChilometriAttuali = scheda.ChilometriAttuali.Match(x => x.Value, () => (int?)null),
                ChilometriPercorrenzaAnnui = scheda.ChilometriPercorrenzaAnnui.Match(x => x.Value, () => (int?)null),
                RichiamoPerInversione = scheda.RichiamoPerInversione,
                LivelloConsumoFreni = scheda.LivelloConsumoFreni,
                CreataDa = scheda.CreataDa,
                TerminataDa = scheda.TerminataDa,
                PrimaValidazioneDa = scheda.PrimaValidazioneDa,
                UltimaValidazioneDa = scheda.UltimaValidazioneDa,
                ValidazioneKmDa = scheda.ValidazioneKmDa,
                InConsegnaDa = scheda.InConsegnaDa,
                SmsAvvisoAnomalieInviato = scheda.TipiNotificheSmsInviate.Contains(TipoNotificaSms.AvvisoAnomalie.Codice),
                SmsAvvisoTermineLavoriInviato = scheda.TipiNotificheSmsInviate.Contains(TipoNotificaSms.AvvisoTermineLavori.Codice),
                SmsRingraziamentoVisitaInviato = scheda.TipiNotificheSmsInviate.Contains(TipoNotificaSms.RingraziamentoVisita.Codice),
                IdCliente = scheda.IdCliente.Value,
                IdClienteCrm = scheda.IdClienteCrm,
                IdClienteErp = scheda.IdClienteErp,
                IdVeicolo = scheda.IdVeicolo.Value,
                IdVeicoloCrm = scheda.IdVeicoloCrm,
                IdVeicoloErp = scheda.IdVeicoloErp
            };

            var controlliEsportati = new List<ExportControlloMasterCheckQueryModel>();
            // Rows whose outcome is missing or NonImpostato are dropped, so a check with no
            // outcome produces no exported row.
            var controlliCabina = controlliScheda.Where(x => x.EsitoControllo.Match(a => a.Tipo, () => TipoEsitoControlloMasterCheck.NonImpostato) != TipoEsitoControlloMasterCheck.NonImpostato);

            {
                // Yields one exported row per IdControlloMasterCheck, after excluding the special
                // codes.
                foreach (var mc in controlliCabina
                    .Where(c => !codiciControlliSpeciali.Contains(c.CodiceControllo))
                    .GroupBy(c => c.IdControlloMasterCheck))
                {
                    // Code and description come from the first row of the group, and the other
                    // rows are used only for outcomes and responses.
                    var mcScheda = mc.First();
                    var esitiCabina = mc.Select(x => x.EsitoControllo.Match(a => a.Tipo, () => TipoEsitoControlloMasterCheck.NonImpostato));
                    // The outcome is the worst of the group. [Positivo, Negativo] gives Negativo;
                    // [Positivo, NonEffettuato] gives Positivo. Only when neither Negativo nor
                    // Positivo is present does it give NonEffettuato.
                    var esitoControlloCabina = esitiCabina.Any(x => x == TipoEsitoControlloMasterCheck.Negativo) ? TipoEsitoControlloMasterCheck.Negativo.Codice : esitiCabina.Any(x => x == TipoEsitoControlloMasterCheck.Positivo) ? TipoEsitoControlloMasterCheck.Positivo.Codice : TipoEsitoControlloMasterCheck.NonEffettuato.Codice;
                    // Every row of the group contributes its response and ValidatoDa, and the
                    // priority in ExtraWorks decides which one is reported.
                    var (extraWorksEsitoCabina, validatoDaEsitoCabina) = ExtraWorks(mc.Select(x => (x.RispostaProblemaRilevato, x.ValidatoDa)), esitoControlloCabina);

                    controlliEsportati.Add(new ExportControlloMasterCheckQueryModel
                    {
                        IdSchedaDiLavoro = mcScheda.IdSchedaDiLavoro.Value,
                        CodiceControllo = mcScheda.CodiceControllo,
                        DescrizioneControllo = mcScheda.DescrizioneControllo,
                        Esito = esitoControlloCabina,
                        ExtraWorks = extraWorksEsitoCabina,
                        ValidatoDa = validatoDaEsitoCabina,
                        CodiceCentro = scheda.CodiceCentro.Codice,
                        Configurazione = scheda.VersioneLight ? "Light" : "Standard",
                        DataOraAppuntamento = scheda.DataAppuntamento?.ToDateTimeUnspecified().AddHours(scheda.OraAppuntamento?.Hour ?? 0).AddMinutes(scheda.OraAppuntamento?.Minute ?? 0),
                        PrimaValidazioneDa = scheda.PrimaValidazioneDa,
                        Stato = scheda.Stato.Codice,
                        Targa = scheda.Targa.Valore,
                        TipoMasterCheck = scheda.NomeTemplateMasterCheck
                    });
                }
            }
            // Tyre, lamp and brake data are read only from the first control row of the sheet.
            // This guard keeps that FirstOrDefault from returning null.
            if (controlliScheda.Any())
            {
                {
                    // Tyre data comes from the first row of the sheet only.
                    var pneumatici = controlliScheda.FirstOrDefault().ControlloPneumatici;
                    // Combines tyre condition and electronic valve condition outcomes over in-use
                    // and dismounted tyres. Union removes duplicates, which matters only for the
                    // Any tests below.
                    var esiti = pneumatici.ControlliPneumaticiInUso
                        .Union(pneumatici.ControlliPneumaticiSmontati)
                        .Select(x => x.CondizionePneumatico.Tipo)
                        .Union(pneumatici.ControlliPneumaticiInUso.Union(pneumatici.ControlliPneumaticiSmontati)
                        .Select(x => x.CondizioneValvolaElettronica.Tipo));

                    // No PN row is exported when there are no tyres or every outcome is
                    // NonImpostato.
                    if (esiti.Any(x => x != TipoEsitoControlloMasterCheck.NonImpostato))
                    {
                        // Unlike the other blocks this choice has two ways only. For example,
                        // {Positivo, NonEffettuato} or {NonEffettuato} both give Positivo; only a
                        // Negativo gives Negativo.
                        var esitoPneumaticiScheda = esiti.Any(x => x == TipoEsitoControlloMasterCheck.Negativo) ? TipoEsitoControlloMasterCheck.Negativo.Codice : TipoEsitoControlloMasterCheck.Positivo.Codice;
                        // Responses come from the sheet's rows coded PN, which were excluded from
                        // the generic grouping.
                        var (extraWorksPneumatici, validatoDaPneumatici) = ExtraWorks(controlliScheda.Where(x => x.CodiceControllo == "PN").Select(x => (x.RispostaProblemaRilevato, x.ValidatoDa)), esitoPneumaticiScheda);

                        controlliEsportati.Add(new ExportControlloMasterCheckQueryModel
                        {
                            IdSchedaDiLavoro = scheda.Id.Value,
                            CodiceControllo = "PN",
                            DescrizioneControllo = "Pneumatici",
                            Esito = esitoPneumaticiScheda,
                            ExtraWorks = extraWorksPneumatici,
                            ValidatoDa = validatoDaPneumatici,
                            CodiceCentro = scheda.CodiceCentro.Codice,
                            Configurazione = scheda.VersioneLight ? "Light" : "Standard",
                            DataOraAppuntamento = scheda.DataAppuntamento?.ToDateTimeUnspecified().AddHours(scheda.OraAppuntamento?.Hour ?? 0).AddMinutes(scheda.OraAppuntamento?.Minute ?? 0),
                            PrimaValidazioneDa = scheda.PrimaValidazioneDa,
                            Stato = scheda.Stato.Codice,
                            Targa = scheda.Targa.Valore,
                            TipoMasterCheck = scheda.NomeTemplateMasterCheck
                        });
                    }
                }
                {
                    // Flattens the outcome of every control of every lamp on the first row.
                    var esiti = controlliScheda.FirstOrDefault().ControlloLampade.Lampade.SelectMany(x => x.Controlli.Select(c => c.TipoEsito));
                    if (esiti.Any(x => x != TipoEsitoControlloMasterCheck.NonImpostato))
                    {
                        // Uses the same three-way choice as the generic checks: Negativo first,
                        // then Positivo, else NonEffettuato.
                        var esitoLampadeScheda = esiti.Any(x => x == TipoEsitoControlloMasterCheck.Negativo) ? TipoEsitoControlloMasterCheck.Negativo.Codice : esiti.Any(x => x == TipoEsitoControlloMasterCheck.Positivo) ? TipoEsitoControlloMasterCheck.Positivo.Codice : TipoEsitoControlloMasterCheck.NonEffettuato.Codice;
                        // Responses come from the rows coded LA.
                        var (extraWorksLampade, validatoDaLampade) = ExtraWorks(controlliScheda.Where(x => x.CodiceControllo == "LA").Select(x => (x.RispostaProblemaRilevato, x.ValidatoDa)), esitoLampadeScheda);

                        controlliEsportati.Add(new ExportControlloMasterCheckQueryModel
                        {
                            IdSchedaDiLavoro = scheda.Id.Value,
                            CodiceControllo = "LA",
                            DescrizioneControllo = "Lampade",
                            Esito = esitoLampadeScheda,
                            ExtraWorks = extraWorksLampade,
                            ValidatoDa = validatoDaLampade,
                            CodiceCentro = scheda.CodiceCentro.Codice,
                            Configurazione = scheda.VersioneLight ? "Light" : "Standard",
                            DataOraAppuntamento = scheda.DataAppuntamento?.ToDateTimeUnspecified().AddHours(scheda.OraAppuntamento?.Hour ?? 0).AddMinutes(scheda.OraAppuntamento?.Minute ?? 0),
                            PrimaValidazioneDa = scheda.PrimaValidazioneDa,
                            Stato = scheda.Stato.Codice,
                            Targa = scheda.Targa.Valore,
                            TipoMasterCheck = scheda.NomeTemplateMasterCheck
                        });
                    }
                }
                {
                    // Brake controls from the first row feed four separate exported rows: disc and
                    // pad, each for the front and the rear.
                    var freni = controlliScheda.FirstOrDefault().ControlloFreni.ControlliFreni;

                    // FRDA
                    var freniDaAnteriori = freni.Where(x => PosizionePneumatico.PosizioniAnteriori().Contains(x.PosizionePneumatico));
                    // Only the first front brake's disc outcome is used, and further front
                    // positions are ignored. The value is null when there is no front brake, hence
                    // the null test below.
                    var esitoDiscoFrenoDaAnteriore = freniDaAnteriori.Select(x => x.EsitoControlloDiscoFreno.Match(a => a.Tipo, () => TipoEsitoControlloMasterCheck.NonImpostato)).FirstOrDefault();

                    // A missing outcome was mapped to NonImpostato above, so this test skips both
                    // absent brakes and unset outcomes.
                    if (esitoDiscoFrenoDaAnteriore is not null && esitoDiscoFrenoDaAnteriore != TipoEsitoControlloMasterCheck.NonImpostato)
                    {
                        // Negativo and Positivo map to their own codes, and any other set outcome
                        // maps to NonEffettuato.
                        var esito = esitoDiscoFrenoDaAnteriore == TipoEsitoControlloMasterCheck.Negativo ? TipoEsitoControlloMasterCheck.Negativo.Codice : esitoDiscoFrenoDaAnteriore == TipoEsitoControlloMasterCheck.Positivo ? TipoEsitoControlloMasterCheck.Positivo.Codice : TipoEsitoControlloMasterCheck.NonEffettuato.Codice;

                        // The response row is matched by problem code and front position. A row
                        // with no position is treated as NonSpecificato and so never matches here.
                        var cp = controlliScheda.FirstOrDefault(x => x.CodiceControlloProblema == "ControlloDiscoFreno" && x.PosizioneProblema.Match(a => a, PosizioneProblema.NonSpecificato) == PosizioneProblema.Anteriore);

                        // With no matching row the pair is (NonComunicato, null). A Negativo
                        // outcome then reports the NonComunicato code, and any other outcome
                        // reports an empty code.
                        var (extraWorksDiscoFrenoDaAnteriore, validatoDaDiscoFrenoDaAnteriore) = ExtraWorks((cp?.RispostaProblemaRilevato ?? TipoRispostaProblemaRilevato.NonComunicato, cp?.ValidatoDa), esito);

                        controlliEsportati.Add(new ExportControlloMasterCheckQueryModel
                        {
                            IdSchedaDiLavoro = scheda.Id.Value,
                            CodiceControllo = "FRDA",
                            DescrizioneControllo = "Freni",
                            Esito = esito,
                            ExtraWorks = extraWorksDiscoFrenoDaAnteriore,
                            ValidatoDa = validatoDaDiscoFrenoDaAnteriore,
                            CodiceCentro = scheda.CodiceCentro.Codice,
                            Configurazione = scheda.VersioneLight ? "Light" : "Standard",
                            DataOraAppuntamento = scheda.DataAppuntamento?.ToDateTimeUnspecified().AddHours(scheda.OraAppuntamento?.Hour ?? 0).AddMinutes(scheda.OraAppuntamento?.Minute ?? 0),
                            PrimaValidazioneDa = scheda.PrimaValidazioneDa,
                            Stato = scheda.Stato.Codice,
                            Targa = scheda.Targa.Valore,
                            TipoMasterCheck = scheda.NomeTemplateMasterCheck
                        });
                    }

                    // FRPA
                    var esitoPastigliaFrenoDaAnteriore = freniDaAnteriori.Select(x => x.EsitoControlloPastigliaFreno.Match(a => a.Tipo, () => TipoEsitoControlloMasterCheck.NonImpostato)).FirstOrDefault();
                    // Pad outcome of the first front brake, with the same null and NonImpostato
                    // skip as the disc row.
                    if (esitoPastigliaFrenoDaAnteriore is not null && esitoPastigliaFrenoDaAnteriore != TipoEsitoControlloMasterCheck.NonImpostato)
                    {
                        // Same mapping as the front disc.
                        var esito = esitoPastigliaFrenoDaAnteriore == TipoEsitoControlloMasterCheck.Negativo ? TipoEsitoControlloMasterCheck.Negativo.Codice : esitoPastigliaFrenoDaAnteriore == TipoEsitoControlloMasterCheck.Positivo ? TipoEsitoControlloMasterCheck.Positivo.Codice : TipoEsitoControlloMasterCheck.NonEffettuato.Codice;

                        // Matches the pad problem row at the front position.
                        var cp = controlliScheda.FirstOrDefault(x => x.CodiceControlloProblema == "ControlloPastigliaFreno" && x.PosizioneProblema.Match(a => a, PosizioneProblema.NonSpecificato) == PosizioneProblema.Anteriore);

                        // Falls back to NonComunicato exactly as the front disc row does.
                        var (extraWorksPastigliaFrenoDaAnteriore, validatoDaPastigliaFrenoDaAnteriore) = ExtraWorks((cp?.RispostaProblemaRilevato ?? TipoRispostaProblemaRilevato.NonComunicato, cp?.ValidatoDa), esito);

                        controlliEsportati.Add(new ExportControlloMasterCheckQueryModel
                        {
                            IdSchedaDiLavoro = scheda.Id.Value,
                            CodiceControllo = "FRPA",
                            DescrizioneControllo = "Freni",
                            Esito = esito,
                            ExtraWorks = extraWorksPastigliaFrenoDaAnteriore,
                            ValidatoDa = validatoDaPastigliaFrenoDaAnteriore,
                            CodiceCentro = scheda.CodiceCentro.Codice,
                            Configurazione = scheda.VersioneLight ? "Light" : "Standard",
                            DataOraAppuntamento = scheda.DataAppuntamento?.ToDateTimeUnspecified().AddHours(scheda.OraAppuntamento?.Hour ?? 0).AddMinutes(scheda.OraAppuntamento?.Minute ?? 0),
                            PrimaValidazioneDa = scheda.PrimaValidazioneDa,
                            Stato = scheda.Stato.Codice,
                            Targa = scheda.Targa.Valore,
                            TipoMasterCheck = scheda.NomeTemplateMasterCheck
                        });
                    }

                    // Rear brakes, selected by the rear position set.
                    var freniDaPosteriori = freni.Where(x => PosizionePneumatico.PosizioniPosteriori().Contains(x.PosizionePneumatico));
                    // Only the first rear brake's disc outcome is used; null when there is no rear
                    // brake.
                    var esitoDiscoFrenoDaPosteriori = freniDaPosteriori.Select(x => x.EsitoControlloDiscoFreno.Match(a => a.Tipo, () => TipoEsitoControlloMasterCheck.NonImpostato)).FirstOrDefault();

                    // FRDP
                    if (esitoDiscoFrenoDaPosteriori is not null && esitoDiscoFrenoDaPosteriori != TipoEsitoControlloMasterCheck.NonImpostato)
                    {
                        // Same mapping as the front rows.
                        var esito = esitoDiscoFrenoDaPosteriori == TipoEsitoControlloMasterCheck.Negativo ? TipoEsitoControlloMasterCheck.Negativo.Codice : esitoDiscoFrenoDaPosteriori == TipoEsitoControlloMasterCheck.Positivo ? TipoEsitoControlloMasterCheck.Positivo.Codice : TipoEsitoControlloMasterCheck.NonEffettuato.Codice;

                        // Matches the disc problem row at the rear position.
                        var cp = controlliScheda.FirstOrDefault(x => x.CodiceControlloProblema == "ControlloDiscoFreno" && x.PosizioneProblema.Match(a => a, PosizioneProblema.NonSpecificato) == PosizioneProblema.Posteriore);

                        // Falls back to NonComunicato when no rear disc problem row exists.
                        var (extraWorksDiscoFrenoDaPosteriori, validatoDaDiscoFrenoDaPosteriori) = ExtraWorks((cp?.RispostaProblemaRilevato ?? TipoRispostaProblemaRilevato.NonComunicato, cp?.ValidatoDa), esito);

                        controlliEsportati.Add(new ExportControlloMasterCheckQueryModel
                        {
                            IdSchedaDiLavoro = scheda.Id.Value,
                            CodiceControllo = "FRDP",
                            DescrizioneControllo = "Freni",
                            Esito = esito,
                            ExtraWorks = extraWorksDiscoFrenoDaPosteriori,
                            ValidatoDa = validatoDaDiscoFrenoDaPosteriori,
                            CodiceCentro = scheda.CodiceCentro.Codice,
                            Configurazione = scheda.VersioneLight ? "Light" : "Standard",
                            DataOraAppuntamento = scheda.DataAppuntamento?.ToDateTimeUnspecified().AddHours(scheda.OraAppuntamento?.Hour ?? 0).AddMinutes(scheda.OraAppuntamento?.Minute ?? 0),
                            PrimaValidazioneDa = scheda.PrimaValidazioneDa,
                            Stato = scheda.Stato.Codice,
                            Targa = scheda.Targa.Valore,
                            TipoMasterCheck = scheda.NomeTemplateMasterCheck
                        });
                    }

                    // FRPP
                    var esitoPastigliaFrenoDaPosteriori = freniDaPosteriori.Select(x => x.EsitoControlloPastigliaFreno.Match(a => a.Tipo, () => TipoEsitoControlloMasterCheck.NonImpostato)).FirstOrDefault();
                    // Pad outcome of the first rear brake; skipped when absent or NonImpostato.
                    if (esitoPastigliaFrenoDaPosteriori is not null && esitoPastigliaFrenoDaPosteriori != TipoEsitoControlloMasterCheck.NonImpostato)
                    {
                        // Same mapping as the other brake rows.
                        var esito = esitoPastigliaFrenoDaPosteriori == TipoEsitoControlloMasterCheck.Negativo ? TipoEsitoControlloMasterCheck.Negativo.Codice : esitoPastigliaFrenoDaPosteriori == TipoEsitoControlloMasterCheck.Positivo ? TipoEsitoControlloMasterCheck.Positivo.Codice : TipoEsitoControlloMasterCheck.NonEffettuato.Codice;

                        // Matches the pad problem row at the rear position.
                        var cp = controlliScheda.FirstOrDefault(x => x.CodiceControlloProblema == "ControlloPastigliaFreno" && x.PosizioneProblema.Match(a => a, PosizioneProblema.NonSpecificato) == PosizioneProblema.Posteriore);

                        // Falls back to NonComunicato when no rear pad problem row exists.
                        var (extraWorksPastigliaFrenoDaPosteriori, validatoDaPastigliaFrenoDaPosteriori) = ExtraWorks((cp?.RispostaProblemaRilevato ?? TipoRispostaProblemaRilevato.NonComunicato, cp?.ValidatoDa), esito);

                        controlliEsportati.Add(new ExportControlloMasterCheckQueryModel
                        {
                            IdSchedaDiLavoro = scheda.Id.Value,
                            CodiceControllo = "FRPP",
                            DescrizioneControllo = "Freni",
                            Esito = esito,
                            ExtraWorks = extraWorksPastigliaFrenoDaPosteriori,
                            ValidatoDa = validatoDaPastigliaFrenoDaPosteriori,
                            CodiceCentro = scheda.CodiceCentro.Codice,
                            Configurazione = scheda.VersioneLight ? "Light" : "Standard",
                            DataOraAppuntamento = scheda.DataAppuntamento?.ToDateTimeUnspecified().AddHours(scheda.OraAppuntamento?.Hour ?? 0).AddMinutes(scheda.OraAppuntamento?.Minute ?? 0),
                            PrimaValidazioneDa = scheda.PrimaValidazioneDa,
                            Stato = scheda.Stato.Codice,
                            Targa = scheda.Targa.Valore,
                            TipoMasterCheck = scheda.NomeTemplateMasterCheck
                        });
                    }
                }
            }

            // Generic checks come first, followed by PN, LA, FRDA, FRPA, FRDP and FRPP, each added
            // only if its condition held.
            resultItem.Controlli = controlliEsportati;
            // Counts the exported checks whose Esito is the literal "N", across generic, tyre,
            // lamp and brake rows alike.
            resultItem.Anomalie = resultItem.Controlli.Count(x => x.Esito == "N");

            result.Add(resultItem);
        }

        // Pairs the page of sheets with the count taken before paging.
        return new(result, totalCount);
    }
}
