using System.Collections.Generic;
using System.Linq;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    /// <summary>
    /// One brake's checks, at the position of its wheel; they are found by their codes.
    /// </summary>
    public class ControlloFrenoQueryModel
    {
        public PosizionePneumatico Posizione { get; set; }

        public List<ControlloMasterCheckQueryModel> Controlli { get; set; } = new List<ControlloMasterCheckQueryModel>();

        public ControlloMasterCheckQueryModel GetControllo(string tipo)
        {
            return Controlli.FirstOrDefault(x => x.Codice == tipo);
        }
    }
}
