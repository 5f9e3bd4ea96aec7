using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.CentroServizi.Domain.Services;

/// <summary>
/// A plate may be used by one vehicle only within a property; TryValidateAsync gives the clashing
/// vehicle's id, or the vehicle's own id when it may be saved.
/// </summary>
internal class VeicoloValidator : IVeicoloValidator
{
    private readonly IVeicoloQuery veicoloQuery;
    private readonly ValidatoriErrorNotificationHandler handler = new();

    public VeicoloValidator(IVeicoloQuery veicoloQuery) => this.veicoloQuery = veicoloQuery;

    public async Task<(bool, Identity)> TryValidateAsync(Veicolo aggregate)
    {
        var duplicato = await veicoloQuery.EsisteVeicoloDuplicatoPerProprietaAsync(aggregate);
        return (duplicato.IsNothing, duplicato.Else(aggregate.Id));
    }

    public async Task ValidateAsync(Veicolo aggregate)
    {
        var (valido, _) = await TryValidateAsync(aggregate);
        handler.Verifica(!valido, handler.HandleVeicoloDuplicato);
    }
}
