/*
 * Serves cliente queries: one cliente detail built from the aggregate and its centro, a paged list
 * scoped to the current user's proprieta, and a summary of chiavi. DatiCliente loads the aggregate
 * through the validator and the centro repository and maps both with MapAggregateToQueryModel,
 * while the list goes through the view query. ChiaviClienteAsync forwards the id without any
 * context.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public class ClienteQueryService : IClienteQueryService
{
    private readonly DmcApplicationServiceValidator validator;
    private readonly IClienteQuery clienteQuery;
    private readonly IClienteViewQuery clienteViewQuery;
    private readonly ICentroRepository centroRepository;

    public ClienteQueryService(DmcApplicationServiceValidator validator, IClienteQuery clienteQuery, IClienteViewQuery clienteViewQuery, ICentroRepository centroRepository)
    {
        this.validator = validator;
        this.clienteQuery = clienteQuery;
        this.clienteViewQuery = clienteViewQuery;
        this.centroRepository = centroRepository;
    }
    
    public async Task<Maybe<ClienteDmcQueryModel>> DatiCliente(Guid dmcId)
    {
        // The result starts as Nothing and is replaced only inside the IfIsValidAsync delegate, so
        // the method returns Nothing whenever that delegate does not run.
        Maybe<ClienteDmcQueryModel> clienteDmc = new Nothing<ClienteDmcQueryModel>();
        using var context = validator.CreateContext();
        // The cliente is found by dmcId as a string with no centro restriction (Nothing<Centro>),
        // and the remaining arguments are null, null and false.
        var cliente = await validator.FindClienteFromContextAsync(context, new Nothing<Centro>(), dmcId.ToString(), null, null, false).ConfigureAwait(false);
        await context.IfIsValidAsync(async () =>
        {
            var clientePerQueryModel = cliente.ForceGetValue();
            // The cliente's own IdCentro selects which centro is loaded, because the mapping needs
            // both the centro and the cliente.
            var centro = (await centroRepository.FindAsync(clientePerQueryModel.IdCentro)).ForceGetValue();
            clienteDmc = MapAggregateToQueryModel.MapCliente(centro, clientePerQueryModel).ToMaybe();
        });

        // Task.FromResult wraps a value that is already computed, so this await completes at once
        // and returns clienteDmc.
        return await Task.FromResult(clienteDmc).ConfigureAwait(false);
    }

    public async Task<PagedQueryResult<ListaClientiQueryModel>> ListaClientiAsync(ListaClientiQueryParameters parameters)
    {
        using var context = validator.CreateContext();
        // This list is scoped by the current user's proprieta, not by centro as in the other
        // services.
        var proprieta = await validator.ProprietaDaUtenteCorrenteAsync(context);
        return await context.IfIsValidAsync(async () =>
            await clienteViewQuery.ListaClientiAsync(proprieta.ForceGetValue(), parameters));
    }

    public async Task<RiepilogoChiaviQueryModel> ChiaviClienteAsync(Guid id)
    {
        return await clienteQuery.ChiaviClienteAsync(Identity.From(id));
    }
}
