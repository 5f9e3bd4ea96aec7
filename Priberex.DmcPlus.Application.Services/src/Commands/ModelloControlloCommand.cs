/*
 * Immutable command record that bundles string codes, boolean flags and two nested lists, one of
 * MotivazioneEsitoNegativoCommand and one of ControlloValoreCommand, into a single input value.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

/// <summary>
/// Record equality compares the two List properties by reference, so two instances whose lists hold
/// equal items are still unequal.
/// </summary>
public record ModelloControlloCommand(bool SpecificoPerCentro, Guid Id, string CodiceTipo, string CodiceStato, string Codice, string Nome, string? Testo, string CodiceCategoria, string CodiceCategoriaLavoro, bool MostraSiNo, bool PossibilitaCommento, bool PossibilitaFoto, bool SuddivisioneAnteriorePosteriore, string? CodiceTipoSceltaMotivazioni, List<MotivazioneEsitoNegativoCommand> MotivazioniEsitoNegativo, bool MostraNonVerificabile, bool UsaControlliValori, bool ValoreObbligatorio, List<ControlloValoreCommand> ControlliValore);
