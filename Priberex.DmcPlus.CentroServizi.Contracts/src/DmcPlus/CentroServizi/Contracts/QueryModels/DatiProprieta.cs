/*
 * Mutable data holder: every property has a public setter, and the three strings may be null.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    public class DettaglioProprieta
    {
        public Guid Id { get; set; }
        public string? CodiceProprieta { get; set; }
        public string? RagioneSociale { get; set; }
        public string? PartitaIva { get; set; }
    }
}
