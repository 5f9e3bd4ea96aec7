using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Services;

/// <summary>
/// Checks a customer before it is stored.
/// </summary>
public interface IClienteValidator : IAggregateRootValidator<Cliente>
{
}
