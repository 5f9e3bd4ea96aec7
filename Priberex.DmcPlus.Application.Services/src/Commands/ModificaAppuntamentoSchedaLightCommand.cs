/*
 * Immutable record pairing an IdSchedaDiLavoro Guid with a nullable NodaTime LocalDate, which
 * holds a date with no time.
 */
using System;
using NodaTime;

namespace Priberex.DmcPlus.Application.Services.Commands;

public record ModificaAppuntamentoSchedaLightCommand(Guid IdSchedaDiLavoro, LocalDate? DataAppuntamento);
