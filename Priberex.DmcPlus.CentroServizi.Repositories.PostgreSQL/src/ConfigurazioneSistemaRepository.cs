/*
 * Loads the ConfigurazioneSistema aggregate through the EF repository base, taking the first row
 * of the base query and returning it wrapped with ToMaybe.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

public class ConfigurazioneSistemaRepository : EFRepository<ConfigurazioneSistema>, IConfigurazioneSistemaRepository
{
    public ConfigurazioneSistemaRepository(IDbContextAccess dbContextAccess) : base(dbContextAccess)
    { }

    public async Task<Maybe<ConfigurazioneSistema>> ConfigurazioneSistemaAsync()
    {
        // FirstOrDefaultAsync gives null, not an exception, when the query returns no row.
        var configurazione = await this.BuildBaseQuery().FirstOrDefaultAsync();

        return configurazione.ToMaybe();
    }
}
