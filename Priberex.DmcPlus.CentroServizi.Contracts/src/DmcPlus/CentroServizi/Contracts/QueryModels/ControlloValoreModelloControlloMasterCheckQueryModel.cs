/*
 * Describes one input of a check's value model: unit, labels, code, limits, type and a choice map.
 * GetValoreEsito, GetUnitaMisura and the tyre dropdown getters read this map by the stored value's
 * text.
 */
using System;
using System.Collections.Generic;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    public class ControlloValoreModelloControlloMasterCheckQueryModel
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public string UnitaMisura { get; set; }

        public string Titolo { get; set; }

        public string Placeholder { get; set; }

        public string Codice { get; set; }

        public bool NonInserirePrimaOpzioneVuota { get; set; }

        public int NumeroMassimoCaratteri { get; set; }

        /// <summary>
        /// Starts empty, so key lookups never meet a null map unless one is assigned.
        /// </summary>
        public Dictionary<string, string> ValoriScelta { get; set; } = new Dictionary<string, string>();

        public string ValoreSogliaPerEsitoNegativo { get; set; }

        public TipoControlloValoreModelloControlloMasterCheckQueryModel Tipo { get; set; }
    }
}
