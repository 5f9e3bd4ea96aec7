/*
 * Defines an immutable positional record that bundles two Guids, two integer counts, a set of
 * boolean switches and a sequence of nested notification-setting records, so that a whole settings
 * update travels as one value.
 */
using System;
using System.Collections.Generic;

namespace Priberex.DmcPlus.Application.Services.Commands
{
    /// <summary>
    /// Record equality compares ConfigurazioniNotificheSms by reference, so two commands whose
    /// sequences hold the same items but are distinct objects are not equal.
    /// </summary>
    public record ModificaConfigurazioneCentroCommand(
        Guid Id,
        Guid IdTemplateMasterCheck,
        int NumeroGiorniPassati,
        int NumeroGiorniFuturi,
        bool PermettiAssegnazioneLavoriAccettatori,
        bool NascondiPrezziNelMasterCheck,
        bool AbilitaGenerazioneProblemiVersioneLight,
        bool CompilazioneAutomaticaKilometriPercorrenzaAnnui,
        bool CompilazioneAutomaticaRichiamiPerLeInversioni,
        bool InvertiOrdinamentoSchedeInConsegna,
        bool InvertiOrdinamentoSchedeTerminate,
        bool ProponiTemplateMasterCheckInBaseAlTipoAlimentazione,
        bool SpostaSchedeInStatoDaFareAutomaticamente,
        bool SpostaSchedeInStatoTerminatoAutomaticamente,
        bool ApriMasterCheckDopoSpostamentoInVeicoliDaFare,
        bool MostraOpzioneNelMasterCheckPerSpostamentoVeicoliInSvolgimento,
        IEnumerable<ModificaConfigurazioneNotificaSmsCommand> ConfigurazioniNotificheSms
    );
}
