/*
 * Reads a work sheet's master-check data for lamp controls, job lists and problem notes.
 * GetControlloLampadePerSync builds a lamp-control report only after InitBaseComponents succeeds,
 * passing per-position lists of excluded lamp codes to CreaControlloLampade. GetLavori delegates
 * to GetLavoriPerTipo, which runs one shared parameter object through up to three job view queries
 * and fills the matching lists of a single result model. The private helpers cache the vehicle
 * detail in the shared dettaglioVeicolo field and check whether a problem carries any comment or
 * photo.
 */
using System.ComponentModel;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    /// <summary>
    /// Master Check query
    /// </summary>
    public partial class MasterCheckQuery : EFAggregateRootQuery<MasterCheck>, IMasterCheckQuery
    {
        /// <summary>
        /// Get master check report on controls
        /// </summary>
        /// <param name="idSchedaDiLavoro"></param>
        /// <param name="codiciLampadeAnterioriEsclusi"></param>
        /// <param name="codiciLampadeLateraliEsclusi"></param>
        /// <param name="codiciLampadePosterioriEsclusi"></param>
        /// <param name="codiciLampadeCentraliEsclusi"></param>
        /// <returns></returns>
        public async Task<Maybe<ControlloMasterCheckQueryModel>> GetControlloLampadePerSync(Identity idSchedaDiLavoro, IEnumerable<string> codiciLampadeAnterioriEsclusi = null,
            IEnumerable<string> codiciLampadeLateraliEsclusi = null, IEnumerable<string> codiciLampadePosterioriEsclusi = null, IEnumerable<string> codiciLampadeCentraliEsclusi = null)
        {
            // The report is built only when InitBaseComponents returns true; the meaning of its
            // two flags is defined there.
            if (await InitBaseComponents(idSchedaDiLavoro, false, true))
            {
                // A null exclusion list becomes an empty sequence, so CreaControlloLampade always
                // receives non-null lists and null behaves like excluding no lamp codes for that
                // position.
                codiciLampadeAnterioriEsclusi ??= Enumerable.Empty<string>();
                codiciLampadeLateraliEsclusi ??= Enumerable.Empty<string>();
                codiciLampadePosterioriEsclusi ??= Enumerable.Empty<string>();
                codiciLampadeCentraliEsclusi ??= Enumerable.Empty<string>();

                return CreaControlloLampade(codiciLampadeAnterioriEsclusi, codiciLampadeLateraliEsclusi,
                    codiciLampadePosterioriEsclusi, codiciLampadeCentraliEsclusi).ToMaybe();                
            }

            // When initialization fails the caller gets an empty Maybe rather than a partially
            // built report.
            return new Nothing<ControlloMasterCheckQueryModel>();            
        }

        /// <summary>
        /// Get all lavori
        /// </summary>
        /// <param name="idSchedaDiLavoro"></param>
        /// <returns></returns>
        public async Task<MasterCheckLavoriQueryModel> GetLavori(Identity idSchedaDiLavoro)
        {
            // Tutti is the case that fills all three job lists in one model.
            return await GetLavoriPerTipo(idSchedaDiLavoro, MasterCheckLavoriQueryModel.TipoLavoro.Tutti);
        }

        /// <summary>
        /// Get lavori for a specific workflow type
        /// </summary>
        /// <param name="idSchedaDiLavoro"></param>
        /// <param name="tipoLavoro"></param>
        /// <returns></returns>
        public async Task<MasterCheckLavoriQueryModel> GetLavoriPerTipo(Identity idSchedaDiLavoro, MasterCheckLavoriQueryModel.TipoLavoro tipoLavoro)
        {
            var retValue = new MasterCheckLavoriQueryModel();
            var par = new ListaLavoriQueryParameters();

            // The same parameter object, with its sheet filter and sorting, is reused by every
            // view query below, so all lists are filtered and ordered alike.
            par.IdSchedaDiLavoro = idSchedaDiLavoro.Value;
            // Rows are ordered by Categoria, and rows with the same category are ordered by
            // Descrizione, both ascending.
            par.Sortings = new List<QuerySorting>
            {
                new QuerySorting("Categoria", ListSortDirection.Ascending),
                new QuerySorting("Descrizione", ListSortDirection.Ascending)
            };

            // Each single type fills only its own list and leaves the others at the model's
            // defaults; a value matching no case returns the model untouched.
            switch (tipoLavoro)
            {
                case MasterCheckLavoriQueryModel.TipoLavoro.PreventivoOfficina:
                    retValue.Lavori = await lavoroViewQuery.ListaLavoriAsync(par);
                    break;
                case MasterCheckLavoriQueryModel.TipoLavoro.AggiuntoDalTecnico:
                    retValue.LavoriAggiuntiDalTecnico = await lavoroAggiuntoDalTecnicoViewQuery.ListaLavoriAsync(par);
                    break;
                case MasterCheckLavoriQueryModel.TipoLavoro.Approvato:
                    retValue.LavoriAddizionali = await lavoroAddizionaleViewQuery.ListaLavoriAsync(par);
                    break;
                case MasterCheckLavoriQueryModel.TipoLavoro.Tutti:
                    // The three queries are awaited one after another, not run concurrently.
                    retValue.Lavori = await lavoroViewQuery.ListaLavoriAsync(par);
                    retValue.LavoriAggiuntiDalTecnico = await lavoroAggiuntoDalTecnicoViewQuery.ListaLavoriAsync(par);
                    retValue.LavoriAddizionali = await lavoroAddizionaleViewQuery.ListaLavoriAsync(par);
                    break;
            }

            return retValue;
        }

        /// <summary>
        /// Load DettaglioVeicolo
        /// </summary>
        private async Task LoadDettaglioVeicolo()
        {
            // The vehicle detail is fetched at most once per instance: the read is skipped when it
            // is already cached, when no work sheet is loaded, or when the sheet has no vehicle
            // id.
            if (dettaglioVeicolo == null && schedaDiLavoro != null && schedaDiLavoro.IdVeicolo is Just<Identity>)
            {
                var dettaglio = await veicoloQuery.DettaglioVeicolo(schedaDiLavoro.IdVeicolo.ForceGetValue());

                // An empty result leaves the detail unset, so a later call will try the read again.
                if (dettaglio is Just<DettaglioVeicolo>)
                    dettaglioVeicolo = dettaglio.ForceGetValue();
            }
        }
        
        /// <summary>
        /// Verify if a problem has a comment or photo
        /// </summary>
        /// <param name="idProblema"></param>
        /// <returns></returns>
        private bool ProblemaHaCommentoOFoto(Identity idProblema)
        {        
            var commentoFoto = GetCommentoEFoto(idProblema);

            // Whitespace-only text counts as absent. For example, Commento "  " and Foto null with
            // one entry in ListaFoto gives true; all three empty gives false.
            return !String.IsNullOrWhiteSpace(commentoFoto.Commento) || !String.IsNullOrWhiteSpace(commentoFoto.Foto) || commentoFoto.ListaFoto.Any();
        }
    }
}
