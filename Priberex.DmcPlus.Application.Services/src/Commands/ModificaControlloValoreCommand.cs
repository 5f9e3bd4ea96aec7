/*
 * Two records; ControlloValoreCommand holds a mutable List of ValoreControlloValoreCommand string
 * pairs.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record ControlloValoreCommand(string CodiceTipo, string UnitaMisura, List<ValoreControlloValoreCommand> Valori, string SogliaEsitoNegativo);

public record ValoreControlloValoreCommand(string Valore, string Descrizione);
