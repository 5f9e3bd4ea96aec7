/*
 * Mutable code and description pair; both strings are nullable and start as null.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    public class DestinazionePneumaticoSmontatoQueryModel
    {
        public string? Codice { get; set; }
        public string? Descrizione { get; set; }
    }
}
