/*
 * Plain data for a staff member: an id, first and last name, and a role code with its description.
 */
using System;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    public class DatiAddetto
    {
        public Guid Id { get; set; }

        public string Nome { get; set; }

        public string Cognome { get; set; }

        public string CodiceRuolo { get; set; }

        public string DescrizioneRuolo { get; set; }
    }
}
