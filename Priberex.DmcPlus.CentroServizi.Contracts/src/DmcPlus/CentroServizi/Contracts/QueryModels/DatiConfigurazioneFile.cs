/*
 * Immutable record carrying file settings: allowed extensions, a per-file byte limit and a file
 * count limit, with no validation.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    public record DatiConfigurazioneFile(
        IEnumerable<string> EstensioniConsentite,
        int DimensioneMassimaSingoloFileByte,
        int NumeroMassimoFileCaricatiContemporanemante);
}
