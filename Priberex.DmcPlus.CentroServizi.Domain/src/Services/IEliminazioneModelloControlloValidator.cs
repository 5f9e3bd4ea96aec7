using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Services;

/// <summary>
/// Checks that a check model may be deleted, i.e. that nothing still uses it.
/// </summary>
public interface IEliminazioneModelloControlloValidator : IAggregateRootValidator<ModelloControlloMasterCheck>
{
}
