/*
 * Builds the full configuration detail for one Centro by combining its ConfigurazioneCentro row
 * with the system-wide configuration from the repository. The centre's row is loaded through the
 * aggregate-root query, the system configuration is awaited next, and the result is Nothing unless
 * both exist. Each SMS notification setting of the centre is then paired with the system's setting
 * for the same notification type to learn whether delayed sending is allowed.
 */
using System.Linq;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public class ConfigurazioneCentroQuery : EFAggregateRootQuery<ConfigurazioneCentro>, IConfigurazioneCentroQuery
    {
        /// <summary>
        /// Source of the system-wide configuration, whose per-type SMS settings supply
        /// ConsentiInvioRitardato for each notification in the detail.
        /// </summary>
        private readonly IConfigurazioneSistemaRepository configurazioneSistemaRepository;

        public ConfigurazioneCentroQuery(IDbContextAccess dbContextAccess,
                IConfigurazioneSistemaRepository configurazioneSistemaRepository) : base(dbContextAccess)
        {
            this.configurazioneSistemaRepository = configurazioneSistemaRepository;
        }

        public async Task<Maybe<DettaglioConfigurazioneCentro>> DettaglioConfigurazioneCentroAsync(Domain.Model.Aggregates.Centro centro)
        {
            // Only the first row with a matching IdCentro is used; when there is none the result
            // is null.
            var configurazioneCentro =
                await BuildQuery().FirstOrDefaultAsync(x => x.IdCentro == centro.Id);

            var configurazioneSistema = await configurazioneSistemaRepository.ConfigurazioneSistemaAsync();

            // A missing centre configuration or system configuration gives an empty Maybe rather
            // than an exception, so callers must handle Nothing.
            if (configurazioneCentro == null || configurazioneSistema is Nothing<Domain.Model.Aggregates.ConfigurazioneSistema>)
                return new Nothing<DettaglioConfigurazioneCentro>();

            // UsaVersioneLight comes from the Centro itself and every other flag and day count
            // from its configuration; ForceGetValue runs only after the Nothing check above has
            // passed, and ToMaybe wraps the finished detail back into a Maybe.
            return new DettaglioConfigurazioneCentro(configurazioneCentro.Id.Value, centro.UsaVersioneLight,
                    configurazioneCentro.IdTemplateMasterCheckPredefinito.Value, configurazioneCentro.NumeroGiorniPassati,
                    configurazioneCentro.NumeroGiorniFuturi, configurazioneCentro.PermettiAssegnazioneLavoriAccettatori,
                    configurazioneCentro.NascondiPrezziNelMasterCheck,
                    configurazioneCentro.AbilitaGenerazioneProblemiVersioneLight,
                    configurazioneCentro.CompilazioneAutomaticaKilometriPercorrenzaAnnui,
                    configurazioneCentro.CompilazioneAutomaticaRichiamiPerLeInversioni,
                    configurazioneCentro.InvertiOrdinamentoSchedeInConsegna, configurazioneCentro.InvertiOrdinamentoSchedeTerminate,
                    configurazioneCentro.ProponiTemplateMasterCheckInBaseAlTipoAlimentazione,
                    configurazioneCentro.SpostaSchedeInStatoDaFareAutomaticamente,
                    configurazioneCentro.SpostaSchedeInStatoTerminatoAutomaticamente,
                    configurazioneCentro.ApriMasterCheckDopoSpostamentoInVeicoliDaFare,
                    configurazioneCentro.MostraOpzioneNelMasterCheckPerSpostamentoVeicoliInSvolgimento,
                    configurazioneCentro.ConfigurazioniNotificheSms.Select(x => new DettaglioConfigurazioneNotificaSms(
                            x.TipoNotifica.Codice, x.TipoNotifica.ToString(),
                            x.TipoNotifica.DescrizioneInvioAutomatico,
                            x.TipoNotifica.UtilizzataAncheNellaVersioneLight,
                            configurazioneSistema.ForceGetValue().ConfigurazioneNotificaSms(x.TipoNotifica)
                                    .ConsentiInvioRitardato, x.Testo,
                            x.InvioAutomatico, x.MinutiRitardoInvio, x.OraInizioInvioNotifiche,
                            x.OraFineInvioNotifiche))).ToMaybe();
        }
    }
}
