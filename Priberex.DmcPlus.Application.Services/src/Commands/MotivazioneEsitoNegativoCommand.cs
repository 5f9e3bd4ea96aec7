/*
 * Immutable record wrapping a single Testo string, used as the item type of
 * ModelloControlloCommand.MotivazioniEsitoNegativo.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record MotivazioneEsitoNegativoCommand(string Testo);
