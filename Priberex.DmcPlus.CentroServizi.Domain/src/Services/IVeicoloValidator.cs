/*
 * Extends the Veicolo aggregate validator with an async try-validate that returns a success flag
 * paired with an Identity.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Services;

public interface IVeicoloValidator : IAggregateRootValidator<Veicolo>
{
    Task<(bool, Identity)> TryValidateAsync(Veicolo aggregate);
}
