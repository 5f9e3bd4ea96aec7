using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Services;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

/// <summary>
/// The vehicle's constructor takes the type before the customer, unlike this factory. Crea does not
/// check the plate: callers that must not duplicate a vehicle ask PuoCreare first.
/// </summary>
internal class VeicoloFactory : IVeicoloFactory
{
    private readonly IVeicoloValidator veicoloValidator;

    public VeicoloFactory(IVeicoloValidator veicoloValidator)
    {
        this.veicoloValidator = veicoloValidator;
    }

    public Task<Veicolo> Crea(Centro centro, Cliente cliente, TipoVeicolo tipoVeicolo, Targa targa) =>
        Task.FromResult(new Veicolo(Identity.NewIdentity(), centro, tipoVeicolo, cliente, targa));

    public async Task<(bool, Identity)> PuoCreare(Centro centro, Cliente cliente, TipoVeicolo tipoVeicolo, Targa targa) =>
        await veicoloValidator.TryValidateAsync(new Veicolo(Identity.NewIdentity(), centro, tipoVeicolo, cliente, targa));
}
