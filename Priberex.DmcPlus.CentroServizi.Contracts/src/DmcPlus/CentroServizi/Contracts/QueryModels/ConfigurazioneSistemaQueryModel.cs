/*
 * Immutable record of two boolean flags, set by constructor position and compared by value.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public sealed record ConfigurazioneSistemaQueryModel(
    bool RichiediAccettazioneInformativaPrivacy,
    bool RichiediAccettazioneLavori);
