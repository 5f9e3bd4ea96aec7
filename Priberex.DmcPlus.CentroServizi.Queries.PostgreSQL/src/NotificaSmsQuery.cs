/*
 * Turns the SMS sends recorded for a SchedaDiLavoro into read models. One method walks the given
 * notification configurations, skips types not allowed for the centre's light version or for the
 * sheet's current state, and pairs each remaining type with its send history to report the count,
 * whether one went out today and whether another may still be sent. The other method lists every
 * send oldest first. Both load the sheet's sends in one query and show instants as local time in
 * the system default zone.
 */
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;
using NodaTime;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public class NotificaSmsQuery : EFAggregateRootQuery<InvioNotificaSms>, INotificaSmsQuery
    {
        public NotificaSmsQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess) { }

        public async Task<IEnumerable<DatiNotificaSms>> ListaNotificheSmsPerSchedaDiLavoroAsync(
            SchedaDiLavoro schedaDiLavoro,
            Centro centro,
            IEnumerable<ConfigurazioneSistemaNotificaSms> configurazioniNotificheSms)
        {
            // Today's date is taken once, so every type is checked against the same day even if
            // the loop runs across midnight.
            DateTimeZone timezone = DateTimeZoneProviders.Tzdb.GetSystemDefault();
            LocalDate oggi = SystemClock.Instance.GetCurrentInstant().InZone(timezone).Date;
            // Loading into a list lets the per-type filtering, First and Count below run in memory
            // rather than as one database query per configuration.
            List<InvioNotificaSms> invioNotificaSms = await BuildQuery()
                .Where(x => x.AggregateType == nameof(SchedaDiLavoro) && x.AggregateId == schedaDiLavoro.Id)
                .OrderByDescending(x => x.DataInvioRichiesta)
                .ToListAsync();

            List<DatiNotificaSms> datiNotificaSms = new();
            foreach (ConfigurazioneSistemaNotificaSms configurazioneNotificaSms in configurazioniNotificheSms)
            {
                // Light-version centres see only the types flagged as also used there.
                if (centro.UsaVersioneLight && !configurazioneNotificaSms.TipoNotifica.UtilizzataAncheNellaVersioneLight) continue;
                // Types whose allowed states don't include the sheet's current state produce no
                // entry at all.
                if (!configurazioneNotificaSms.StatiSchedaDiLavoroConsentiti.Contains(schedaDiLavoro.Stato)) continue;
                // This filter is deferred, so each Any, First and Count below rescans the list; it
                // keeps the newest-first order.
                IEnumerable<InvioNotificaSms> notificheInviate = invioNotificaSms.Where(x => x.TipoNotifica == configurazioneNotificaSms.TipoNotifica);

                // If the sheet has no configuration for this type, the text falls back to an empty
                // string.
                string testoDefault = schedaDiLavoro.ConfigurazioneNotificaSms(configurazioneNotificaSms.TipoNotifica)?.Testo ?? string.Empty;

                if (notificheInviate.Any())
                {
                    // The list is ordered newest first, so First() is the most recent send, shown
                    // as local time in the server's default zone; Inviata means sent today.
                    ZonedDateTime dataOraUltimoInvio = notificheInviate.First().DataInvioRichiesta.InZone(timezone);
                    // Inviabile compares the per-sheet limit with sends so far: with a limit of 3,
                    // two sends give true and three give false.
                    datiNotificaSms.Add(new DatiNotificaSms(
                            IdSchedaDiLavoro: schedaDiLavoro.Id.Value,
                            CodiceTipoNotifica: configurazioneNotificaSms.TipoNotifica.Codice,
                            DescrizioneTipoNotifica: configurazioneNotificaSms.TipoNotifica.ToString(),
                            UtilizzataAncheNellaVersioneLight: configurazioneNotificaSms.TipoNotifica.UtilizzataAncheNellaVersioneLight,
                            Inviata: dataOraUltimoInvio.Date == oggi,
                            Inviabile: configurazioneNotificaSms.NumeroMassimoInviiPerSchedaDiLavoro > notificheInviate.Count(),
                            NumeroInvii: notificheInviate.Count(),
                            Testo: testoDefault,
                            UltimoInvioDataOra: dataOraUltimoInvio.LocalDateTime,
                            UltimoInvioAutomatico: notificheInviate.First().InviatoAutomaticamente));
                }
                else
                {
                    // With no sends, the type is sendable only when its limit is above zero.
                    datiNotificaSms.Add(new DatiNotificaSms(
                        IdSchedaDiLavoro: schedaDiLavoro.Id.Value,
                        CodiceTipoNotifica: configurazioneNotificaSms.TipoNotifica.Codice,
                        DescrizioneTipoNotifica: configurazioneNotificaSms.TipoNotifica.ToString(),
                        UtilizzataAncheNellaVersioneLight: configurazioneNotificaSms.TipoNotifica.UtilizzataAncheNellaVersioneLight,
                        Inviata: false,
                        Inviabile: configurazioneNotificaSms.NumeroMassimoInviiPerSchedaDiLavoro > 0,
                        NumeroInvii: 0,
                        Testo: testoDefault,
                        UltimoInvioDataOra: null,
                        UltimoInvioAutomatico: false));
                }
            }
            // Entries follow the order of the configurations passed in.
            return datiNotificaSms;
        }

        public async Task<IEnumerable<DettaglioNotificaSmsInviata>> ListaNotificheSmsInviatePerSchedaDiLavoroAsync(SchedaDiLavoro schedaDiLavoro)
        {
            DateTimeZone timezone = DateTimeZoneProviders.Tzdb.GetSystemDefault();
            List<InvioNotificaSms> invioNotificaSms = await BuildQuery()
                .Where(x => x.AggregateType == nameof(SchedaDiLavoro) && x.AggregateId == schedaDiLavoro.Id)
                .OrderBy(x => x.DataInvioRichiesta)
                .ToListAsync();

            // One row per send, oldest first, each carrying the sheet id, type code, type
            // description and local send time.
            return invioNotificaSms.Select(x => new DettaglioNotificaSmsInviata(
                x.AggregateId.Value,
                x.TipoNotifica.Codice,
                x.TipoNotifica.ToString(),
                x.DataInvioRichiesta.InZone(timezone).LocalDateTime));
        }
    }
}
