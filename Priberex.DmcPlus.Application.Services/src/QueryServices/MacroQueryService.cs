/*
 * Builds the list of macros offered for SMS notifications from the stored system configuration.
 * When no configuration exists the result is empty. Otherwise each configured macro becomes a
 * DettaglioMacro whose translated name is formatted through the configuration's pattern and paired
 * with its translated description.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public class MacroQueryService : IMacroQueryService
{
    private readonly IConfigurazioneSistemaRepository configurazioneSistemaRepository;

    public MacroQueryService(IConfigurazioneSistemaRepository configurazioneSistemaRepository)
    {
        this.configurazioneSistemaRepository = configurazioneSistemaRepository;
    }

    public async Task<IEnumerable<DettaglioMacro>> ListaMacroNotificheSmsAsync()
    {
        Maybe<ConfigurazioneSistema> configurazioneSistema = await this.configurazioneSistemaRepository
            .ConfigurazioneSistemaAsync();

        if (configurazioneSistema is Nothing<ConfigurazioneSistema>)
        {
            // A missing configuration is not treated as an error; callers simply get no macros.
            return Enumerable.Empty<DettaglioMacro>();
        }

        ConfigurazioneMacro configurazioneMacro = configurazioneSistema
            .ForceGetValue()
            .ConfigurazioneMacroNotificheSms;

        // Select is lazy, so the formatting runs only when the caller enumerates the result. For
        // example, with a pattern of "{{{0}}}" and a translated name "Targa", the name becomes
        // "{Targa}".
        return configurazioneMacro.Macros
            .Select(x =>
            {
                return new DettaglioMacro(
                    string.Format(configurazioneMacro.Pattern, x.NomeTradotto),
                    x.DescrizioneTradotta);
            });
    }
}
