using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.CentroServizi.Domain.Services;

/// <summary>
/// Another customer of the same property with the same data (B2C: e-mail and mobile; B2B: VAT
/// number) blocks the save.
/// </summary>
internal class ClienteValidator : IClienteValidator
{
    private readonly IClienteQuery clienteQuery;
    private readonly ValidatoriErrorNotificationHandler handler = new();

    public ClienteValidator(IClienteQuery clienteQuery) => this.clienteQuery = clienteQuery;

    public async Task ValidateAsync(Cliente aggregate) =>
        handler.Verifica((await clienteQuery.EsisteClienteDuplicatoPerProprietaAsync(aggregate)).IsJust, handler.HandleClienteDuplicato);
}
