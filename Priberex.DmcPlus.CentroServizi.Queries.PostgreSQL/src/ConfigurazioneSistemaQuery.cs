/*
 * Reads the system configuration through the EF base query and maps its two acceptance flags into
 * a query model. Only the first row the query yields is used, and a missing row is an error, not a
 * default.
 */
#nullable disable

using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public sealed class ConfigurazioneSistemaQuery
    : EFQuery<ConfigurazioneSistema>, IConfigurazioneSistemaQuery
{
    public ConfigurazioneSistemaQuery(IDbContextAccess dbContextAccess)
        : base(dbContextAccess)
    {
    }

    public async Task<ConfigurazioneSistemaQueryModel> ConfigurazioneSistemaAsync()
    {
        var configurazioneSistema = await BuildQuery().FirstOrDefaultAsync();
        if (configurazioneSistema is null)
        {
            // A plain Exception is thrown with no fallback, so with no configuration row every
            // call fails.
            throw new Exception("Configurazione sistema non trovata");
        }
        
        return new ConfigurazioneSistemaQueryModel(
            configurazioneSistema.RichiediAccettazioneInformativaPrivacy,
            configurazioneSistema.RichiediAccettazioneLavori);
    }
}
