/*
 * Same fields as DettaglioAllegato, except the content is held as a Base64 string.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record DettaglioAllegatoBase64(string Base64, string NomeFile, string ContentType);
