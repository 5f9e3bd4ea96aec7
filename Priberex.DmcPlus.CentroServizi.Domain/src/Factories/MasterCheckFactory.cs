using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

/// <summary>
/// Builds the master check of a work order from the checks of its template; Nothing when the
/// template no longer exists. Brake and lamp results start empty and are recorded when the
/// master check is filled in.
/// </summary>
internal class MasterCheckFactory : IMasterCheckFactory
{
    private readonly ITemplateMasterCheckRepository templateMasterCheckRepository;
    private readonly IModelloControlloMasterCheckRepository modelloControlloMasterCheckRepository;

    public MasterCheckFactory(ITemplateMasterCheckRepository templateMasterCheckRepository,
        IModelloControlloMasterCheckRepository modelloControlloMasterCheckRepository)
    {
        this.templateMasterCheckRepository = templateMasterCheckRepository;
        this.modelloControlloMasterCheckRepository = modelloControlloMasterCheckRepository;
    }

    public async Task<Maybe<MasterCheck>> TryCrea(SchedaDiLavoro schedaDiLavoro)
    {
        var template = await templateMasterCheckRepository.FindAsync(schedaDiLavoro.IdTemplateMasterCheck);

        return await template.MatchAsync(async t =>
        {
            var modelli = await modelloControlloMasterCheckRepository.FindByTemplate(t);
            return new MasterCheck(Identity.NewIdentity(), schedaDiLavoro,
                new ControlloFreni(Enumerable.Empty<ControlloFrenoRuota>()),
                new ControlloLampade(Enumerable.Empty<ControlloLampada>()),
                modelli).ToMaybe();
        }, new Nothing<MasterCheck>());
    }
}
