/*
 * Defines immutable positional records that nest into one tree: the top record holds lists of
 * DettaglioMotivazioneEsitoNegativo and DettaglioControlloValore, and each
 * DettaglioControlloValore holds its own list of DettaglioValoreControlloValore.
 */
using System;
using System.Collections.Generic;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Generated equality compares the List properties by reference, so two records holding distinct
/// lists with equal contents are unequal, and a with-copy shares the same list instances.
/// </summary>
public record DettaglioModelloControllo(
    Guid Id,
    string CodiceTipo,
    string CodiceStato,
    string Codice,
    string Nome,
    string Testo,
    string CodiceCategoria,
    string CodiceCategoriaLavoro,
    bool MostraSiNo,
    bool PossibilitaCommento,
    bool PossibilitaFoto,
    bool SuddivisioneAnteriorePosteriore,
    string CodiceTipoSceltaMotivazioni,
    List<DettaglioMotivazioneEsitoNegativo> MotivazioniEsitoNegativo,
    bool MostraNonVerificabile,
    bool UsaControlliValori,
    bool ValoreObbligatorio,
    List<DettaglioControlloValore> ControlliValore
);

public record DettaglioMotivazioneEsitoNegativo(string Testo);

public record DettaglioControlloValore(
    string CodiceTipo,
    string UnitaMisura,
    List<DettaglioValoreControlloValore> Valori,
    string SogliaEsitoNegativo
);

public record DettaglioValoreControlloValore(string Valore, string Descrizione);
