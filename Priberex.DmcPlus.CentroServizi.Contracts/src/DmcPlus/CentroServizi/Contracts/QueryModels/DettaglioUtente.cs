/*
 * Immutable user record; record equality compares the IdsCentriSelezionati list by reference.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record DettaglioUtente(Guid Id, string Denominazione, string Username, string Email, string Profilo, bool Abilitato, List<Guid> IdsCentriSelezionati);
