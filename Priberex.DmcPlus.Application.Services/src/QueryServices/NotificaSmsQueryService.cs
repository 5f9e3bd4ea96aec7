/*
 * Returns the SMS notifications for a scheda di lavoro given by id, and separately the ones
 * already sent for it. Both methods create a validator context, resolve the current user's centro,
 * and look up the scheda only through that centro via BindAsync. The INotificaSmsQuery call is
 * handed to context.IfIsValidAsync as a lambda, so its ForceGetValue reads sit inside it, after
 * every lookup has been made with the same context.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public class NotificaSmsQueryService : INotificaSmsQueryService
{
    private readonly DmcApplicationServiceValidator validator;
    private readonly INotificaSmsQuery notificaSmsQuery;

    public NotificaSmsQueryService(DmcApplicationServiceValidator validator, INotificaSmsQuery notificaSmsQuery)
    {
        this.validator = validator;
        this.notificaSmsQuery = notificaSmsQuery;
    }

    public async Task<IEnumerable<DatiNotificaSms>> ListaNotificheSmsPerSchedaDiLavoroAsync(Guid idSchedaDiLavoro)
    {
        using var context = validator.CreateContext();

        var centro = await validator.CentroDaUtenteCorrenteAsync(context);

        var schedaDiLavoro = await centro.BindAsync(c => validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(idSchedaDiLavoro), c));

        // Only this method loads the system configuration; its SMS notification settings are
        // passed to the query alongside the scheda and centro.
        var configurazioneSistema = await validator.ConfigurazioneSistemaAsync(context);

        return await context.IfIsValidAsync(async () => await notificaSmsQuery.ListaNotificheSmsPerSchedaDiLavoroAsync(schedaDiLavoro.ForceGetValue(), centro.ForceGetValue(), configurazioneSistema.ForceGetValue().ConfigurazioniNotificheSms));
    }

    public async Task<IEnumerable<DettaglioNotificaSmsInviata>> ListaNotificheSmsInviatePerSchedaDiLavoroAsync(Guid idSchedaDiLavoro)
    {
        using var context = validator.CreateContext();

        var centro = await validator.CentroDaUtenteCorrenteAsync(context);

        var schedaDiLavoro = await centro.BindAsync(c => validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(idSchedaDiLavoro), c));

        return await context.IfIsValidAsync(async () => await notificaSmsQuery.ListaNotificheSmsInviatePerSchedaDiLavoroAsync(schedaDiLavoro.ForceGetValue()));
    }
}
