/*
 * Describes one entry with a Guid and four strings; none has an initializer, so each string is
 * null until assigned.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    using System;
#pragma warning disable
    public class ListaAddettiQueryModel
    {
        public Guid Id { get; set; }

        public string Nome { get; set; }

        public string Cognome { get; set; }

        public string Ruolo { get; set; }

        public string Stato { get; set; }
    }
}
