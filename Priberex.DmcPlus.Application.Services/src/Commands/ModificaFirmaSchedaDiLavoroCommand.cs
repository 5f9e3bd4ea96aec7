/*
 * Record carrying Firma for an IdSchedaDiLavoro; AccettazioneInformativaPrivacy may be null.
 */
namespace Priberex.DmcPlus.Application.Services.Commands;

public record ModificaFirmaSchedaDiLavoroCommand(Guid IdSchedaDiLavoro, 
    bool? AccettazioneInformativaPrivacy, string Firma, bool RinnovaAccettazione);
