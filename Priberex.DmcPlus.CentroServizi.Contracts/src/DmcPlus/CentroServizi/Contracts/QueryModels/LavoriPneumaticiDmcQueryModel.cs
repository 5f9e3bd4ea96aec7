/*
 * Groups one record's identifier, a read-only flag, a status, a code and seven lists of work items
 * and tyre entries. Every list starts empty, so callers can add items without null checks.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    using System.Collections.Generic;
#pragma warning disable

    public class LavoriPneumaticiDmcQueryModel
    {
        public LavoriPneumaticiDmcQueryModel()
        {
        }

        /// <summary>
        /// No initializer here, so this stays null until assigned.
        /// </summary>
        public Identificativo Identificativo { get; set; }

        public bool SolaLettura { get; set; }

        /// <summary>
        /// Defaults to "I" when not assigned.
        /// </summary>
        public string Stato { get; set; } = "I";

        public string CodiceCentro { get; set; } = string.Empty;

        public List<Lavoro> Lavori { get; set; } = new List<Lavoro>();

        public List<LavoroAddizionale> LavoriAddizionali { get; set; } = new List<LavoroAddizionale>();

        public List<LavoroAggiuntoDalTecnico> LavoriAggiuntiDalTecnico { get; set; } = new List<LavoroAggiuntoDalTecnico>();

        public List<PneumaticoInUso> PneumaticiInUso { get; set; } = new List<PneumaticoInUso>();

        public List<PneumaticoInDeposito> PneumaticiInDeposito { get; set; } = new List<PneumaticoInDeposito>();

        public List<PneumaticoSmaltito> PneumaticiSmaltiti { get; set; } = new List<PneumaticoSmaltito>();

        public List<PneumaticoCliente> PneumaticiCliente { get; set; } = new List<PneumaticoCliente>();
    }
}
