using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.CentroServizi.Domain.Services;

/// <summary>
/// The CRM and ERP codes find one customer in a centre, so another customer of the same centre
/// with the same code blocks the save. Customers with the same personal data are allowed: the
/// callers that must not duplicate them check that before saving. The customer repository validates
/// through this class, so it is taken from the services when a customer is validated.
/// </summary>
internal class ClienteValidator : IClienteValidator
{
    private readonly ICentroRepository centroRepository;
    private readonly IServiceProvider services;
    private readonly ValidatoriErrorNotificationHandler handler = new();

    public ClienteValidator(ICentroRepository centroRepository, IServiceProvider services)
    {
        this.centroRepository = centroRepository;
        this.services = services;
    }

    public async Task ValidateAsync(Cliente aggregate)
    {
        var clienteRepository = (IClienteRepository)services.GetService(typeof(IClienteRepository))!;
        var centro = await centroRepository.FindAsync(aggregate.IdCentro);
        var codiceCrmUsato = await CodiceUsatoDaAltriAsync(aggregate, centro, aggregate.CodiceCrm, clienteRepository.FindByCrmAsync);
        var codiceErpUsato = await CodiceUsatoDaAltriAsync(aggregate, centro, aggregate.CodiceErp, clienteRepository.FindByErpAsync);
        handler.Verifica(codiceCrmUsato || codiceErpUsato, handler.HandleClienteDuplicato);
    }

    private static async Task<bool> CodiceUsatoDaAltriAsync(Cliente cliente, Maybe<Centro> centro, Maybe<CodiceEsterno> codice,
        Func<Centro, CodiceEsterno, Task<Maybe<Cliente>>> trova) =>
        (await centro.CombineAsync(codice, async (c, k) => (await trova(c, k)).Match(altro => altro.Id != cliente.Id, false)))
        .Else(false);
}
