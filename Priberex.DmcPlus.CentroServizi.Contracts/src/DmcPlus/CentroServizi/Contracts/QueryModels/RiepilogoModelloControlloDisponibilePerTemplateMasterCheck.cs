/*
 * Immutable record summarizing a control model with its code, type, state and DefinitoDalCentro
 * flag.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record RiepilogoModelloControlloDisponibilePerTemplateMasterCheck(
    Guid Id,
    string Codice,
    string Nome,
    string Testo,
    string CodiceTipo,
    string CodiceStato,
    bool DefinitoDalCentro);
