using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Services;

/// <summary>
/// Checks a check model before it is stored.
/// </summary>
public interface IModelloControlloMasterCheckValidator : IAggregateRootValidator<ModelloControlloMasterCheck>
{
}
