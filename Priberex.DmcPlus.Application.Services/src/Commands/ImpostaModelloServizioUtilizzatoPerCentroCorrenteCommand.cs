/*
 * Immutable command record carrying a Guid identifier and two optional decimal prices,
 * PrezzoUnitario and PrezzoUnitarioCentro, where null means no value was given.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record ImpostaModelloServizioUtilizzatoPerCentroCorrenteCommand(Guid Id, decimal? PrezzoUnitario, decimal? PrezzoUnitarioCentro);
