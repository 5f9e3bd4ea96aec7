/*
 * Immutable record with the same fields as the available-model summary plus IdTemplateMasterCheck,
 * Ordine and Obbligatorio.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record RiepilogoModelloControlloTemplateMasterCheck(
    Guid Id,
    string Codice,
    string Nome,
    string Testo,
    string CodiceTipo,
    string CodiceStato,
    Guid IdTemplateMasterCheck,
    int Ordine,
    bool Obbligatorio,
    bool DefinitoDalCentro);
