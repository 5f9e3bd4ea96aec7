/*
 * Immutable record; record equality compares the IdsTipiAlimentazioneAssociati list by reference,
 * not by its contents.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record DettaglioTemplateMasterCheck(Guid Id, string Codice, string Nome, string CodiceStato, List<Guid> IdsTipiAlimentazioneAssociati);
