/*
 * Reads the data hanging off a scheda di lavoro: a grouped daily view, DMC data, cliente,
 * appointment, vehicle and inspection, lavori, tyres, notes, signature, acceptance and the
 * archive. Most single-item reads take the scheda id. Some wrap the result in Maybe for the
 * missing case, while others, such as the appointment and signature reads, return the model
 * directly. Lavori come in three parallel families: plain, added by the technician and additional.
 * Each family has a paged list and a detail read that needs both the scheda id and the lavoro id.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

namespace Priberex.DmcPlus.Application.Services.QueryServices;

public interface ISchedaDiLavoroQueryService
{
    Task<QueryResult<GruppoRiepiloghiSchedaDiLavoroQueryModel>> SchedeDiLavoroDelGiornoAsync(GruppoRiepiloghiSchedaDiLavoroQueryParameters parameters);
    
    /// <summary>
    /// includeSoftDelete defaults to false, so callers that leave it out do not ask for
    /// soft-deleted schede.
    /// </summary>
    Task<Maybe<SchedaLavoroDmcQueryModel>> DatiSchedaLavoro(Guid dmcId, bool includeSoftDelete = false);
    
    Task<Maybe<LavoriPneumaticiDmcQueryModel>> DatiSchedaLavoroLavoriPneumatici(Guid dmcId);

    Task<Maybe<DettaglioClienteB2C>> ClienteB2CSchedaDiLavoroAsync(Guid idSchedaDiLavoro);

    Task<Maybe<DettaglioClienteB2B>> ClienteB2BSchedaDiLavoroAsync(Guid idSchedaDiLavoro);

    Task<DettaglioAppuntamento> AppuntamentoAsync(Guid idSchedaDiLavoro);
    
    Task<Maybe<DettaglioVeicolo>> DettaglioVeicoloAsync(Guid idSchedaDiLavoro);
    
    Task<DettaglioIspezioneVeicolo> IspezioneVeicoloAsync(Guid idSchedaDiLavoro);
    
    /// <summary>
    /// All three lavori lists share ListaLavoriQueryParameters and ListaLavoriQueryModel, so one
    /// parameter object can drive any of them.
    /// </summary>
    Task<PagedQueryResult<ListaLavoriQueryModel>> ListaLavoriAsync(ListaLavoriQueryParameters parameters);

    Task<PagedQueryResult<ListaLavoriQueryModel>> ListaLavoriAggiuntiDalTecnicoAsync(ListaLavoriQueryParameters parameters);

    Task<PagedQueryResult<ListaLavoriQueryModel>> ListaLavoriAddizionaliAsync(ListaLavoriQueryParameters parameters);
    
    /// <summary>
    /// Needs both the scheda id and the lavoro id; the Maybe wrapper covers the not-found case.
    /// </summary>
    Task<Maybe<DettaglioLavoro>> DettaglioLavoroAsync(Guid idSchedaDiLavoro, Guid idLavoro);

    Task<Maybe<DettaglioLavoro>> DettaglioLavoroAggiuntoDaTecnicoAsync(Guid idSchedaDiLavoro, Guid idLavoro);
    
    Task<Maybe<DettaglioLavoro>> DettaglioLavoroAddizionaleAsync(Guid idSchedaDiLavoro, Guid idLavoro);
    
    Task<Maybe<DettaglioLavoroPneumatici>> DettaglioLavoroPneumaticiAsync(Guid idSchedaDiLavoro, Guid idLavoro);

    Task<RiepilogoLavoriQueryModel> RiepilogoLavoriAsync(Guid idSchedaDiLavoro);
    
    Task<Maybe<GestisciPneumaticiQueryModel>> PneumaticiDaGestire(Guid idSchedaDiLavoro);

    Task<DettaglioNoteCliente> NoteClienteAsync(Guid idSchedaDiLavoro);

    Task<DettaglioFirmaSchedaDiLavoro> FirmaAsync(Guid idSchedaDiLavoro);
    
    Task<DettaglioAccettazioneLavoriSchedaDiLavoro> AccettazioneLavoriAsync(Guid idSchedaDiLavoro);

    Task<PagedQueryResult<ArchivioQueryModel>> ListaArchivioAsync(ArchivioQueryParameters parameters);
    
    /// <summary>
    /// Takes a DateTime and returns the identifiers as strings rather than Guids.
    /// </summary>
    Task<IEnumerable<string>> GetIdentificativiSchedeDiLavoroTerminateAsync(DateTime date);
    
    /// <summary>
    /// Combined cliente and vehicle view, split into B2C and B2B like the separate cliente reads
    /// above.
    /// </summary>
    Task<Maybe<DettaglioClienteVeicoloB2C>> ClienteVeicoloB2CSchedaDiLavoroAsync(Guid idSchedaDiLavoro);
    
    Task<Maybe<DettaglioClienteVeicoloB2B>> ClienteVeicoloB2BSchedaDiLavoroAsync(Guid idSchedaDiLavoro);
}
