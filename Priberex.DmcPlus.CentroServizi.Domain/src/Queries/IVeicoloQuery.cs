/*
 * Declares vehicle read queries: a customer's vehicles, a vehicle's detail, a key summary, and a
 * duplicate check within a property.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IVeicoloQuery
{
    Task<IEnumerable<Veicolo>> ListaVeicoliClienteAsync(Identity idCliente);

    Task<Maybe<DettaglioVeicolo>> DettaglioVeicolo(Identity id);

    Task<RiepilogoChiaviQueryModel> ChiaviVeicoloAsync(Identity id);

    /// <summary>
    /// The result is an Identity wrapped in Maybe, so callers must handle the case where no
    /// Identity is returned.
    /// </summary>
    Task<Maybe<Identity>> EsisteVeicoloDuplicatoPerProprietaAsync(Veicolo veicolo);
}
