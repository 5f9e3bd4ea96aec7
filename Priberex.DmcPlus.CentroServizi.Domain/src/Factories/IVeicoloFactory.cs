/*
 * Declares asynchronous Veicolo creation from a Centro, a Cliente, a TipoVeicolo and a Targa.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

public interface IVeicoloFactory
{
    Task<Veicolo> Crea(Centro centro, Cliente cliente, TipoVeicolo tipoVeicolo, Targa targa);

    /// <summary>
    /// PuoCreare takes the same arguments as Crea and returns a bool paired with an Identity.
    /// </summary>
    Task<(bool, Identity)> PuoCreare(Centro centro, Cliente cliente, TipoVeicolo tipoVeicolo, Targa targa);
}
