/*
 * Holds five boolean settings in an immutable record, so callers must pass the flags in their
 * declared positional order.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record ConfigurazioneCentroQueryModel(bool NascondiPrezziNelMasterCheck,
    bool UsaVersioneLight,
    bool InvioSmsConfigurato,
    bool ApriMasterCheckDopoSpostamentoInVeicoliDaFare,
    bool MostraOpzioneNelMasterCheckPerSpostamentoVeicoliInSvolgimento);
