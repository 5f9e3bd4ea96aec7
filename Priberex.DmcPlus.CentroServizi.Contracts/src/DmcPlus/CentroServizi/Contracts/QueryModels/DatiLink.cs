/*
 * Immutable URL and description pair; as a positional record it compares by member values.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    public record DettaglioLink(
        string Url,
        string Descrizione);
}
