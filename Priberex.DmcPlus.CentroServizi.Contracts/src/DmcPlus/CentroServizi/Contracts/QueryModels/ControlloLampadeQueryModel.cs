using System.Collections.Generic;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    /// <summary>
    /// The lamp checks of one position of the vehicle.
    /// </summary>
    public class ControlloLampadeQueryModel
    {
        public PosizioneLampada Posizione { get; set; }

        public List<ControlloMasterCheckQueryModel> Controlli { get; set; } = new List<ControlloMasterCheckQueryModel>();
    }
}
