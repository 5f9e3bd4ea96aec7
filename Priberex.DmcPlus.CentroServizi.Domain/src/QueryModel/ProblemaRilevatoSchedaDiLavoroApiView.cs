/*
 * Init-only row linked to a work card by IdSchedaDiLavoro and, optionally, to a check by
 * IdControlloMasterCheck. It also carries the check type, position, tyre type and response, each
 * with its own default.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class ProblemaRilevatoSchedaDiLavoroApiView
{
    public Identity                                     Id                              { get; init; } = Identity.Empty;
    public Identity                                     IdSchedaDiLavoro                { get; init; } = Identity.Empty;
    /// <summary>
    /// Defaults to Custom, and Risposta to NonComunicato, so an instance built without these
    /// properties reports those values rather than an unset state.
    /// </summary>
    public TipoModelloControlloMasterCheck              TipoModelloControlloMasterCheck { get; init; } = TipoModelloControlloMasterCheck.Custom;
    /// <summary>
    /// CodiceControllo uses a nullable string rather than Maybe, so its absence is null, while
    /// IdControlloMasterCheck, Posizione and TipoPneumatico use Nothing.
    /// </summary>
    public string?                                      CodiceControllo                 { get; init; }
    public string                                       DescrizioneTipologiaControllo   { get; init; } = string.Empty;
    public Maybe<Identity>                              IdControlloMasterCheck          { get; init; } = Maybe.Nothing<Identity>();
    public Maybe<PosizioneProblema>                     Posizione                       { get; init; } = Maybe.Nothing<PosizioneProblema>();
    public string                                       DescrizionePosizioneControllo   { get; init; } = string.Empty;
    public Maybe<TipologiaPneumatico>                   TipoPneumatico                  { get; init; } = Maybe.Nothing<TipologiaPneumatico>();
    public TipoRispostaProblemaRilevato                 Risposta                        { get; init; } = TipoRispostaProblemaRilevato.NonComunicato;
}
