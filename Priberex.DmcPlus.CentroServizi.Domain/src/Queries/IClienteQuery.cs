/*
 * Declares reads of Cliente data. They cover single and batch details for B2C and B2B, duplicate
 * and similarity checks within a Proprieta, privacy acceptance detail and a summary of keys.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IClienteQuery
{
    Task<Maybe<DettaglioClienteB2C>> DettaglioClienteB2C(Identity id);

    Task<IEnumerable<DettaglioClienteB2C>> DettagliClientiB2C(IEnumerable<Identity> ids);

    Task<Maybe<DettaglioClienteB2B>> DettaglioClienteB2B(Identity id);

    Task<IEnumerable<DettaglioClienteB2B>> DettagliClientiB2B(IEnumerable<Identity> ids);

    /// <summary>
    /// Returns an Identity wrapped in Maybe for a duplicate found within the client's Proprieta.
    /// </summary>
    Task<Maybe<Identity>> EsisteClienteDuplicatoPerProprietaAsync(Cliente cliente);

    /// <summary>
    /// Returns two Identity sequences as a named tuple, one for duplicates and one for similar
    /// clients.
    /// </summary>
    Task<(IEnumerable<Identity> ClientiDuplicati, IEnumerable<Identity> ClientiSimiliti)>
        ClientiSimiliPerProprietaAsync(Cliente cliente);

    Task<DettaglioAccettazioneInformativaPrivacy> DettaglioAccettazionePrivacy(Identity id);

    Task<RiepilogoChiaviQueryModel> ChiaviClienteAsync(Identity id);
}
