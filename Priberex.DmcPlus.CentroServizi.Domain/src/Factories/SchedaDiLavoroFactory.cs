/*
 * Creates work orders (SchedaDiLavoro) through three CreaAsync overloads that differ only in
 * whether a staff member and a vehicle are supplied. Each overload first awaits the centre's
 * configuration from the repository and only then calls the matching constructor, so every
 * creation costs one repository read. origineErp defaults to false unless the caller marks the
 * order as coming from the ERP.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

/// <summary>
/// A new work order takes a copy of the SMS settings of its centre's configuration (none when the
/// centre has no configuration yet).
/// </summary>
internal class SchedaDiLavoroFactory : ISchedaDiLavoroFactory
{
    /// <summary>
    /// Read once per CreaAsync call; the factory keeps no cached configuration.
    /// </summary>
    private readonly IConfigurazioneCentroRepository configurazioneCentroRepository;

    public SchedaDiLavoroFactory(IConfigurazioneCentroRepository configurazioneCentroRepository)
    {
        this.configurazioneCentroRepository = configurazioneCentroRepository;
    }

    public async Task<SchedaDiLavoro> CreaAsync(Centro centro, Cliente cliente, TemplateMasterCheck templateMasterCheck, bool origineErp = false) =>
        new(Identity.NewIdentity(), centro, cliente, templateMasterCheck, origineErp, await ConfigurazioniNotificheSmsAsync(centro));

    public async Task<SchedaDiLavoro> CreaAsync(Centro centro, Cliente cliente, Addetto addetto, TemplateMasterCheck templateMasterCheck,
        bool origineErp = false) =>
        new(Identity.NewIdentity(), centro, cliente, addetto, templateMasterCheck, origineErp, await ConfigurazioniNotificheSmsAsync(centro));

    public async Task<SchedaDiLavoro> CreaAsync(Centro centro, Veicolo veicolo, Cliente cliente, Addetto addetto,
        TemplateMasterCheck templateMasterCheck, bool origineErp = false) =>
        new(Identity.NewIdentity(), centro, veicolo, cliente, addetto, templateMasterCheck, origineErp,
            await ConfigurazioniNotificheSmsAsync(centro));

    /// <summary>
    /// Match returns the configuration's SMS settings when a configuration exists and an empty
    /// sequence otherwise, so the constructor always receives a sequence.
    /// </summary>
    private async Task<IEnumerable<ConfigurazioneNotificaSms>> ConfigurazioniNotificheSmsAsync(Centro centro) =>
        (await configurazioneCentroRepository.ConfigurazioneCentroAsync(centro))
            .Match(c => c.ConfigurazioniNotificheSms, Enumerable.Empty<ConfigurazioneNotificaSms>());
}
