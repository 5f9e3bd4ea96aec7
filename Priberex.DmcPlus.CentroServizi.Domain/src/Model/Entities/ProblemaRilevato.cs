/*
 * Records one problem found during a vehicle check: what was checked, where, which problem texts
 * apply, and how and by whom the customer's response was recorded. Static factories build
 * instances for custom checks, tyres, brakes and lamps. Each factory passes the matching model
 * type to an internal constructor, which rejects a wrong type and copies the descriptions into an
 * immutable list. After creation, ModificaRisposta signs the response, and the two Modifica
 * methods for descriptions replace the whole list. Check labels join a Generico category text with
 * a resource entry looked up by control code.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Resources;
using Generico = Priberex.DmcPlus.CentroServizi.Domain.Resources.Generico;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Entities
{
  public class ProblemaRilevato : Entity
  {
    public TipoModelloControlloMasterCheck TipoModelloControlloMasterCheck { get; private set; } = TipoModelloControlloMasterCheck.Custom;
    public Maybe<Identity> IdControlloMasterCheck { get; private set; } = Nothing<Identity>.Value;
    public string DescrizioneTipologiaControllo { get; private set; }
    public Maybe<string> DescrizionePosizioneControllo { get; private set; }
    public Maybe<PosizioneProblema> Posizione { get; private set; } = Nothing<PosizioneProblema>.Value;
    public Maybe<TipologiaPneumatico> TipoPneumatico { get; private set; } = Nothing<TipologiaPneumatico>.Value;
    public string CodiceControllo { get; private set; }
    public ImmutableList<DescrizioneProblemaRilevato> DescrizioniProblemiRilevati { get; private set; } = ImmutableList<DescrizioneProblemaRilevato>.Empty;
    public TipoRispostaProblemaRilevato Risposta { get; private set; } = TipoRispostaProblemaRilevato.NonComunicato;
    public Maybe<FirmaAddetto> FirmaRisposta { get; private set; } = Nothing<FirmaAddetto>.Value;

    /// <summary>
    /// Shared base constructor that sets the fields common to every kind of problem; the public
    /// overloads fill in the rest.
    /// </summary>
    private ProblemaRilevato(
      Identity id,
      TipoModelloControlloMasterCheck tipoModelloControlloMasterCheck,
      Maybe<Identity> idControlloMasterCheck,
      string descrizioneTipologiaControllo,
      Maybe<string> descrizionePosizioneControllo)
      : base(id)
    {
      TipoModelloControlloMasterCheck = tipoModelloControlloMasterCheck;
      IdControlloMasterCheck = idControlloMasterCheck;
      DescrizioneTipologiaControllo = descrizioneTipologiaControllo;
      DescrizionePosizioneControllo = descrizionePosizioneControllo;
    }

    internal ProblemaRilevato
    (Identity id,
      TipoModelloControlloMasterCheck tipoModelloControlloMasterCheck,
      Identity idControlloMasterCheck,
      string descrizioneTipologiaControllo,
      Maybe<string> descrizionePosizioneControllo,
      IEnumerable<DescrizioneProblemaRilevato> descrizioniProblemiRilevati,
      Maybe<PosizioneProblema> posizioneProblema)
      : this(id, tipoModelloControlloMasterCheck, idControlloMasterCheck.ToMaybe(), descrizioneTipologiaControllo, descrizionePosizioneControllo)
    {
      // This overload is for custom checks only: it stores the check's id and throws
      // NotSupportedException for any other model type.
      if (tipoModelloControlloMasterCheck != TipoModelloControlloMasterCheck.Custom) throw new NotSupportedException();
      DescrizioniProblemiRilevati = descrizioniProblemiRilevati.ToImmutableList();
      Posizione = posizioneProblema;
    }

    internal ProblemaRilevato
    (Identity id,
      TipoModelloControlloMasterCheck tipoModelloControlloMasterCheck,
      string descrizioneTipologiaControllo,
      Maybe<string> descrizionePosizioneControllo,
      IEnumerable<DescrizioneProblemaRilevato> descrizioniProblemiRilevati,
      Maybe<PosizioneProblema> posizioneProblema,
      string codiceControllo)
      : this(id, tipoModelloControlloMasterCheck, Nothing<Identity>.Value, descrizioneTipologiaControllo, descrizionePosizioneControllo)
    {
      // Non-custom overloads have no check id and throw for Custom, so each model type can be
      // created through only its own overload.
      if (tipoModelloControlloMasterCheck == TipoModelloControlloMasterCheck.Custom) throw new NotSupportedException();
      DescrizioniProblemiRilevati = descrizioniProblemiRilevati.ToImmutableList();
      Posizione = posizioneProblema;
      CodiceControllo = codiceControllo;
    }

    internal ProblemaRilevato(Identity id,
      TipoModelloControlloMasterCheck tipoModelloControlloMasterCheck,
      string descrizioneTipologiaControllo,
      Maybe<string> descrizionePosizioneControllo,
      IEnumerable<DescrizioneProblemaRilevato> descrizioniProblemiRilevati,
      Maybe<PosizioneProblema> posizioneProblema,
      Maybe<TipologiaPneumatico> tipoPneumatico,
      string codiceControllo)
      : this(id, tipoModelloControlloMasterCheck, Nothing<Identity>.Value, descrizioneTipologiaControllo, descrizionePosizioneControllo)
    {
      // Same rule as the overload above, but this one also stores the tyre type and is used only
      // by the tyre factory.
      if (tipoModelloControlloMasterCheck == TipoModelloControlloMasterCheck.Custom) throw new NotSupportedException();
      DescrizioniProblemiRilevati = descrizioniProblemiRilevati.ToImmutableList();
      Posizione = posizioneProblema;
      TipoPneumatico = tipoPneumatico;
      CodiceControllo = codiceControllo;
    }

    public void ModificaRisposta(TipoRispostaProblemaRilevato risposta, Addetto addetto)
    {
      Risposta = risposta;
      // Every call replaces both the answer and the signature, so the last staff member to answer
      // is the one recorded.
      FirmaRisposta = FirmaAddetto.Firma(addetto).ToMaybe();
    }

    public void ModificaDescrizioni(IEnumerable<string> descrizioni)
    {
      // Replaces the entire list with one description per given string. An empty sequence leaves
      // the problem with no descriptions.
      DescrizioniProblemiRilevati = descrizioni.Select(m => new DescrizioneProblemaRilevato(m)).ToImmutableList();
    }

    /// <summary>
    /// With a group, the problem gets one description per negative reason in the group, and the
    /// group key supplies the position text. Without a group, it gets a single description built
    /// from the negative outcome's comment.
    /// </summary>
    public static ProblemaRilevato ProblemaDaControlloCustom(
      ControlloMasterCheck controllo,
      IGrouping<PosizioneControlloMasterCheck, MotivazioneEsitoNegativoControlloMasterCheck> group = null,
      string posizioneProblema = "")
    {
      return new ProblemaRilevato
      (Identity.NewIdentity(),
        TipoModelloControlloMasterCheck.Custom,
        controllo.Id,
        controllo.Testo,
        (group == null || group.Key == PosizioneControlloMasterCheck.NonDefinita ? string.Empty : group.Key.ToString()).ToMaybe(),
        (group != null ?
          group.Select(m => new DescrizioneProblemaRilevato(controllo.GetDescrizioneEsito(m.Testo))) :
          new List<DescrizioneProblemaRilevato>()
          {
            (new DescrizioneProblemaRilevato(controllo.GetDescrizioneEsito(controllo.Esito.Bind(x => x.EsitoNegativo).Bind(en=>en.Commento).Match(c=>c.Valore, string.Empty))))
          }),
          PosizioneProblema.ParseCodice(posizioneProblema).ToMaybe()
          );
    }

    public void ModificaDescrizioniProblemiDaControlloCustom(
      ControlloMasterCheck controllo,
      IGrouping<PosizioneControlloMasterCheck, MotivazioneEsitoNegativoControlloMasterCheck> group = null)
    {
      // Rebuilds only the description list with the same rules as ProblemaDaControlloCustom.
      // Position, type, response and signature stay unchanged.
      DescrizioniProblemiRilevati = (group != null ? group.Select(m => new DescrizioneProblemaRilevato(controllo.GetDescrizioneEsito(m.Testo))) :
          new List<DescrizioneProblemaRilevato>()
          {
            (new DescrizioneProblemaRilevato(controllo.GetDescrizioneEsito(controllo.Esito.Bind(x => x.EsitoNegativo).Bind(en=>en.Commento).Match(c=>c.Valore, string.Empty))))
          })
        .ToImmutableList();
    }

    public static ProblemaRilevato ProblemaDaControlloPneumatico(
      PneumaticoBase pneumatico,
      PosizionePneumatico posizione,
      IEnumerable<string> descrizioni,
      bool inUso,
      string codiceControllo,
      bool aggiungiDatiPneumatico = false)
    {
      // Tyre problems go through the overload that also stores the tyre type, derived from inUso:
      // true gives InUso, false gives SecondoTreno.
      return new ProblemaRilevato
        (Identity.NewIdentity(),
        TipoModelloControlloMasterCheck.Pneumatici,
        GetDescrizioneControlloPneumatico(codiceControllo),
        GetDescrizionePosizioneControlloPneumatico(posizione, inUso, pneumatico, aggiungiDatiPneumatico).ToMaybe(),
        descrizioni.Select(m => new DescrizioneProblemaRilevato(m)),
        PosizioneProblema.GetPosizionePerControlloPneumatico(posizione).ToMaybe(),
        (inUso ? TipologiaPneumatico.InUso : TipologiaPneumatico.SecondoTreno).ToMaybe(),
        codiceControllo);
    }

    public static ProblemaRilevato ProblemaDaControlloFreno(
      PosizionePneumatico posizione,
      IEnumerable<string> descrizioni,
      string codiceControllo)
    {
      // The brake label is chosen by comparing the control code with the disc-brake code; any
      // other code gets the brake-pad label.
      return new ProblemaRilevato
      (Identity.NewIdentity(),
        TipoModelloControlloMasterCheck.Freni,
        codiceControllo == ControlloFrenoRuota.CodiceControlloDiscoFreno ? GetDescrizioneControlloDiscoFreno() : GetDescrizioneControlloPastigliaFreno(),
        ((posizione == PosizionePneumatico.AnterioreSinistro ? PosizionePneumatico.Anteriore.ToString() : PosizionePneumatico.Posteriore.ToString()) ?? string.Empty).ToMaybe(),
        descrizioni.Select(m => new DescrizioneProblemaRilevato(m)),
        PosizioneProblema.GetPosizionePerControlloFreno(posizione).ToMaybe(),
        codiceControllo);
    }

    public static ProblemaRilevato ProblemaDaControlloLampada(
      PosizioneLampada posizione,
      IEnumerable<string> descrizioni,
      string codiceControllo)
    {
      // The lamp position's enum name becomes the position text, and the code selects both the
      // label and the stored control code.
      return new ProblemaRilevato
        (Identity.NewIdentity(),
        TipoModelloControlloMasterCheck.Lampade,
        GetDescrizioneControlloLampada(codiceControllo),
        posizione.ToString().ToMaybe(),
        descrizioni.Select(m => new DescrizioneProblemaRilevato(m)),
        PosizioneProblema.GetPosizionePerControlloLampada(posizione).ToMaybe(),
        codiceControllo);
    }

    public static string GetDescrizioneControlloPneumatico(string nomeEsitoControllo)
    {
      // The resource key is the control code itself. ResourceManager.GetString returns null for a
      // missing key, and interpolation renders that as empty, giving "<Pneumatico text> - ".
      var rm = new ResourceManager(typeof(Generico));
      return $"{Generico.Pneumatico} - {rm.GetString(nomeEsitoControllo)}";
    }

    public static string GetDescrizioneControlloDiscoFreno()
    {
      // Fixed label with no lookup, so it does not depend on the control code.
      return Generico.Freno + " - " + Generico.DiscoFreno;
    }

    public static string GetDescrizioneControlloPastigliaFreno()
    {
      return Generico.Freno + " - " + Generico.PastigliaFreno;
    }

    public static string GetDescrizioneControlloLampada(string codiceControllo)
    {
      var rm = new ResourceManager(typeof(Generico));
      // Same lookup by code as for tyres, but with the Lampada category text as prefix.
      return $"{Generico.Lampada} - {rm.GetString(codiceControllo)}";
    }

    public static string GetDescrizionePosizioneControlloPneumatico(
      PosizionePneumatico posizione,
      bool inUso,
      PneumaticoBase pneumatico,
      bool aggiungiDatiPneumatico)
    {
      // Builds the position name followed by the mounted or removed state. For example, a tyre in
      // use at AnterioreSinistro gives "AnterioreSinistro (<InUso text>)".
      var result = posizione+ " (" + (inUso == true ? Generico.InUso : Generico.Smontato) + ")";
      if (aggiungiDatiPneumatico)
      {
        // Appends size and brand, and adds the model with a leading space only when it is present.
        // This reads pneumatico, so the tyre must be supplied whenever aggiungiDatiPneumatico is
        // true.
        result += $" - {pneumatico.Misura} {pneumatico.NomeMarca}{pneumatico.Modello.Match(x => $" {x}", () => string.Empty)}";
      }
      return result;
    }
  }
}
