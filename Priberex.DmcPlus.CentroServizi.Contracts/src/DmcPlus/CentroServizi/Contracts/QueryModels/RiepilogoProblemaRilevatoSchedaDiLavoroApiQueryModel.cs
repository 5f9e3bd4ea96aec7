/*
 * Positional record made only of Guid keys and strings, with no nested models; with-expressions
 * copy it with changed members, since its properties are init-only.
 */
using System;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    public record RiepilogoProblemaRilevatoSchedaDiLavoroApiQueryModel(
            Guid Id,
            Guid IdSchedaDiLavoro,
            string TipoModelloControlloMasterCheck,
            Guid? IdControlloMasterCheck,
            string Posizione,
            string CodiceTipologiaPneumatico,
            string Risposta,
            string DescrizioneRisposta,
            string DescrizioneTipologiaControllo,
            string DescrizionePosizioneControllo,
            string CodiceControllo);
}
