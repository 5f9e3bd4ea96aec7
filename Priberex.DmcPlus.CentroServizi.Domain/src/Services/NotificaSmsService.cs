using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Domain.Services;

/// <summary>
/// An SMS of a type may be sent for a work order when the system configuration has a setting for
/// the type, the work order is in one of the states it allows, fewer than its maximum have been
/// sent for the work order, and, for a centre on the light version, the type is also used there
/// (the same rule that marks a notification as sendable in the work order's list). Sending records
/// the SMS (type, time, text) as an InvioNotificaSms of the work order; no outside gateway is
/// called.
/// </summary>
internal class NotificaSmsService : INotificaSmsService
{
    private readonly ICentroRepository centroRepository;
    private readonly IConfigurazioneSistemaRepository configurazioneSistemaRepository;
    private readonly IInvioNotificaSmsRepository invioNotificaSmsRepository;
    private readonly IInvioNotificaSmsFactory invioNotificaSmsFactory;
    private readonly ValidatoriErrorNotificationHandler handler = new();

    public NotificaSmsService(ICentroRepository centroRepository, IConfigurazioneSistemaRepository configurazioneSistemaRepository,
        IInvioNotificaSmsRepository invioNotificaSmsRepository, IInvioNotificaSmsFactory invioNotificaSmsFactory)
    {
        this.centroRepository = centroRepository;
        this.configurazioneSistemaRepository = configurazioneSistemaRepository;
        this.invioNotificaSmsRepository = invioNotificaSmsRepository;
        this.invioNotificaSmsFactory = invioNotificaSmsFactory;
    }

    public async Task<bool> InvioConsentitoAsync(SchedaDiLavoro schedaDiLavoro, TipoNotificaSms tipoNotifica)
    {
        var centro = await centroRepository.FindAsync(schedaDiLavoro.IdCentro);
        if (centro.Match(c => c.UsaVersioneLight && !tipoNotifica.UtilizzataAncheNellaVersioneLight, true))
        {
            return false;
        }

        var configurazione = (await configurazioneSistemaRepository.ConfigurazioneSistemaAsync())
            .Match(c => c.ConfigurazioniNotificheSms.FirstOrDefault(x => x.TipoNotifica == tipoNotifica), () => null);
        if (configurazione is null || !configurazione.StatiSchedaDiLavoroConsentiti.Contains(schedaDiLavoro.Stato))
        {
            return false;
        }

        return await invioNotificaSmsRepository.NumeroInviiPerAggregate(schedaDiLavoro, tipoNotifica) < configurazione.NumeroMassimoInviiPerSchedaDiLavoro;
    }

    /// <summary>
    /// A notification that may not be sent raises NS-01 (DomainException) and records nothing.
    /// </summary>
    public async Task InviaNotificaAsync(SchedaDiLavoro schedaDiLavoro, TipoNotificaSms tipoNotifica, string testo)
    {
        handler.Verifica(!await InvioConsentitoAsync(schedaDiLavoro, tipoNotifica), handler.HandleInvioNotificaSmsNonConsentito);

        var invio = invioNotificaSmsFactory.Crea(schedaDiLavoro, tipoNotifica, SystemClock.Instance.GetCurrentInstant(), false, testo);
        await invioNotificaSmsRepository.SaveAsync(invio);
    }
}
