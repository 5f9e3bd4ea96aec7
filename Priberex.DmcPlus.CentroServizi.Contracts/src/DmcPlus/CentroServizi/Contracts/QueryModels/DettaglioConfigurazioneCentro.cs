/*
 * Immutable positional record returned as a query model, bundling an identifier, an optional
 * template Guid, two day counts, boolean options and a sequence of nested SMS notification
 * details.
 */
using System;
using System.Collections.Generic;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Record equality compares ConfigurazioniNotificheSms by reference, not element by element, so two
/// instances holding distinct sequences with equal contents are unequal.
/// </summary>
public record DettaglioConfigurazioneCentro(
    Guid Id,
    bool UsaVersioneLight,
    Guid? IdTemplateMasterCheck,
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
    IEnumerable<DettaglioConfigurazioneNotificaSms> ConfigurazioniNotificheSms);
