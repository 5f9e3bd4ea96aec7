/*
 * Mutable holder of an Id and four nullable strings; Ruolo and Stato are plain strings, so no
 * fixed set of values is enforced here.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    public class DettaglioAddetto
    {
        public Guid Id { get; set; }
        public string? Nome { get; set; }
        public string? Cognome { get; set; }
        public string? Ruolo { get; set; }
        public string? Stato { get; set; }
    }
}
