using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Services;

/// <summary>
/// Checks that a master check template may be deleted, i.e. that nothing still uses it.
/// </summary>
public interface IEliminazioneTemplateMasterCheckValidator : IAggregateRootValidator<TemplateMasterCheck>
{
}
