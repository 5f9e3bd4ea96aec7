/*
 * Positional record in which every value except IdSchedaDiLavoro is nullable and so may be absent.
 */
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record DettaglioFirmaSchedaDiLavoro(Guid IdSchedaDiLavoro, bool? InformativaPrivacyAccettata, LocalDate? DataAccettazione, string? Firma);
