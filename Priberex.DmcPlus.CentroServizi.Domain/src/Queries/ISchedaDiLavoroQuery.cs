/*
 * SchedaDiLavoro reads: the aggregate, its details, and many detail views by Identity. A second
 * group runs synchronously on an already loaded aggregate. The B2C and B2B client-vehicle details
 * also need a ConfigurazioneCentro.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface ISchedaDiLavoroQuery
{
    /// <summary>
    /// Returns the aggregate bare, not in Maybe, unlike DettaglioSchedaDiLavoroAsync below; its
    /// result can feed the synchronous methods that take a scheda.
    /// </summary>
    Task<SchedaDiLavoro> SchedaDiLavoroByIdAsync(Identity id);

    Task<Maybe<DettaglioSchedaDiLavoro>> DettaglioSchedaDiLavoroAsync(Identity id);

    Task<DettaglioAppuntamento> DettaglioAppuntamentoAsync(Identity id);

    Task<DettaglioIspezioneVeicolo> DettaglioIspezioneVeicoloAsync(Identity id);

    /// <summary>
    /// This and the next three methods are synchronous and take a loaded SchedaDiLavoro plus a
    /// lavoro Identity, so the scheda must be fetched first. Each returns Maybe.
    /// </summary>
    Maybe<DettaglioLavoro> DettaglioLavoro(SchedaDiLavoro scheda, Identity idLavoro);

    Maybe<DettaglioLavoro> DettaglioLavoroAggiuntoDaTecnico(SchedaDiLavoro scheda, Identity idLavoro);

    Maybe<DettaglioLavoro> DettaglioLavoroAddizionale(SchedaDiLavoro scheda, Identity idLavoro);

    Maybe<DettaglioLavoroPneumatici> DettaglioLavoroPneumatici(SchedaDiLavoro scheda, Identity idLavoro);

    /// <summary>
    /// Synchronous and unwrapped: it always yields a GestisciPneumaticiQueryModel for the scheda it
    /// is given.
    /// </summary>
    GestisciPneumaticiQueryModel PneumaticiDaGestire(SchedaDiLavoro scheda);

    Task<DettaglioNoteCliente> DettaglioNoteClienteAsync(Identity id);

    Task<DettaglioFirmaSchedaDiLavoro> DettaglioFirmaAsync(Identity id);

    Task<DettaglioAccettazioneLavoriSchedaDiLavoro> DettaglioAccettazioneLavoriAsync(Identity idSchedaDiLavoro);

    /// <summary>
    /// The B2C and B2B variants share one shape; each needs the ConfigurazioneCentro alongside the
    /// Identity and returns Maybe.
    /// </summary>
    Task<Maybe<DettaglioClienteVeicoloB2C>> DettaglioClienteVeicoloB2C(Identity id, ConfigurazioneCentro configurazioneCentro);

    Task<Maybe<DettaglioClienteVeicoloB2B>> DettaglioClienteVeicoloB2B(Identity id, ConfigurazioneCentro configurazioneCentro);
}
