/*
 * Reads the compact configuration flags for one Centro from ConfigurazioneCentroView, adding
 * whether the centre has an SMS account.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public class ConfigurazioneCentroViewQuery : EFQuery<ConfigurazioneCentroView>, IConfigurazioneCentroViewQuery
    {
        public ConfigurazioneCentroViewQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess)
        {
        }

        public async Task<ConfigurazioneCentroQueryModel> ConfigurazioneCentroAsync(Domain.Model.Aggregates.Centro centro)
        {
            var configurazioneCentro =
                await BuildQuery().FirstOrDefaultAsync(x => x.IdCentro == centro.Id);

            // Unlike the Maybe-based detail query, a centre with no configuration row is treated
            // as an error and raises ArgumentException.
            if (configurazioneCentro == null)
                throw new ArgumentException("Configurazione centro non trovata");

            // SMS availability is true only when the centre's AccountSms holds a value
            // (Just<string>); the other four flags are copied from the view row.
            return new ConfigurazioneCentroQueryModel(
                    configurazioneCentro.NascondiPrezziNelMasterCheck,
                    configurazioneCentro.UsaVersioneLight,
                    centro.AccountSms is Just<string>,
                    configurazioneCentro.ApriMasterCheckDopoSpostamentoInVeicoliDaFare,
                    configurazioneCentro.MostraOpzioneNelMasterCheckPerSpostamentoVeicoliInSvolgimento);
        }
    }
}
