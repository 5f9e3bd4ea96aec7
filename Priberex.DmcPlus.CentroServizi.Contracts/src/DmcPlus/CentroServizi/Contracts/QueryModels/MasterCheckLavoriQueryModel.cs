/*
 * Groups a master check's jobs into three paged lists: planned jobs, jobs added by the technician
 * and additional jobs. It derives one completion flag from all three.
 */
using System.Linq;
using Priberex.DddInfrastructure.Core.Queries;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class MasterCheckLavoriQueryModel
{
    public PagedQueryResult<ListaLavoriQueryModel> Lavori { get; set; } = new PagedQueryResult<ListaLavoriQueryModel>();

    public PagedQueryResult<ListaLavoriQueryModel> LavoriAggiuntiDalTecnico { get; set; } =
        new PagedQueryResult<ListaLavoriQueryModel>();

    public PagedQueryResult<ListaLavoriQueryModel> LavoriAddizionali { get; set; } =
        new PagedQueryResult<ListaLavoriQueryModel>();

    /// <summary>
    /// This is true only when no item in any of the three lists has Eseguito false. Empty lists
    /// count as complete, so a fresh model with three empty results reports true.
    /// </summary>
    public bool LavoriCompletati => !Lavori.Items.Any(x => !x.Eseguito) &&
                                    !LavoriAggiuntiDalTecnico.Items.Any(x => !x.Eseguito) &&
                                    !LavoriAddizionali.Items.Any(x => !x.Eseguito);

    public enum TipoLavoro
    {
        Normale = 0,
        AggiuntoDalTecnico = 1,
        Addizionale = 2,
        Tutti = 3,

        // Names of the master check pages for the planned and the additional jobs.
        PreventivoOfficina = Normale,
        /// <summary>
        /// Two names share the value 2 here (and two share 0), so Enum.ToString on such a value may
        /// return either name.
        /// </summary>
        Approvato = Addizionale
    }
}
