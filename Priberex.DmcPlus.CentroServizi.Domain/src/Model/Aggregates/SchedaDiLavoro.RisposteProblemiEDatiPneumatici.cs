/*
 * Records customer responses to detected problems, keeping the linked additional works in step,
 * and reconciles tyre data between the mounted and dismounted lists of the work sheet. It also
 * raises synchronisation events for the ERP and CRM systems, sets the privacy and work-acceptance
 * information, and looks up SMS notification settings. Both problem-response methods act only when
 * the problem id is found. After changing the lists, they call RivediStatoSuModificaLavori, then
 * raise ModificataRispostaProblemaRilevatoEvent and the host notification, in that order. The two
 * private helpers build events that carry the centre id and the ERP and CRM versions, with each
 * version set to null when it is absent.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Contracts.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.Extensions.Logging;
using NodaTime;
using SchedaDiLavoro = Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

public partial class SchedaDiLavoro : RaiseEventsAuditedAggregateRoot, IGestioneVersioni
{
  #region Problemi rilevati

  /// <summary>
  /// An unknown problem id is ignored silently, with no event. Otherwise an additional work is
  /// created or updated, and the response becomes LavoroAccettato, recorded with addettoCorrente
  /// and not with the optional work addetto.
  /// </summary>
  public void ModificaProblemaRilevatoAccettato(
    Identity id,
    Identity idLavoro,
    string descrizione,
    Maybe<Note> commento,
    Maybe<Importo> prezzoUnitario,
    Maybe<Quantita> quantita,
    Maybe<Addetto> addetto,
    Maybe<Ponte> ponte,
    Addetto addettoCorrente,
    Maybe<ModificaCambioLavoro> cambioLavoro
  )
  {
    var problemaRilevato = problemiRilevati.FirstOrDefault(x => x.Id.Value == id.Value);

    if (problemaRilevato is not null)
    {
      // Identity.Empty means no existing work was chosen, so a new one is created with category
      // Altro and linked to this problem. Any other id is passed to ModificaLavoroAddizionale
      // together with the optional cambioLavoro.
      if (idLavoro == Identity.Empty)
      {
        var lavoroAddizionale = new LavoroAddizionale(
          Identity.NewIdentity(),
          CategoriaLavoro.Altro,
          descrizione,
          commento,
          prezzoUnitario,
          quantita,
          problemaRilevato,
          addetto,
          ponte
        );
        lavoriAddizionali.Add(lavoroAddizionale);
      }
      else
      {
        ModificaLavoroAddizionale(idLavoro, descrizione, commento, prezzoUnitario, quantita, addetto, ponte,
          cambioLavoro);
      }

      // The response is set after the work list changes, so the status review sees both the new
      // work and the new response.
      problemaRilevato.ModificaRisposta(TipoRispostaProblemaRilevato.LavoroAccettato, addettoCorrente);
      RivediStatoSuModificaLavori();
      RaiseEvent(new ModificataRispostaProblemaRilevatoEvent());
      RaiseEventNotificaHost();
    }
  }

  /// <summary>
  /// Takes the first additional work linked to this problem. It is removed only when the response
  /// code is LavoroPosticipato or LavoroRifiutato; for any other response the work stays and only
  /// the response changes.
  /// </summary>
  public void ModificaProblemaRilevatoRifutatoOPosticipato(
    Identity id,
    TipoRispostaProblemaRilevato risposta,
    Addetto addetto
  )
  {
    var problema = problemiRilevati.FirstOrDefault(x => x.Id.Value == id.Value);

    if (problema is not null)
    {
      var lavoroAddizionale = lavoriAddizionali.FirstOrDefault(x => x.IdProblemaRilevato.Value == problema.Id.Value);
      if (lavoroAddizionale is not null &&
          (risposta.Codice == TipoRispostaProblemaRilevato.LavoroPosticipato.Codice ||
           risposta.Codice == TipoRispostaProblemaRilevato.LavoroRifiutato.Codice))
      {
        lavoriAddizionali.Remove(lavoroAddizionale);
      }

      problema.ModificaRisposta(risposta, addetto);
      RivediStatoSuModificaLavori();
      RaiseEvent(new ModificataRispostaProblemaRilevatoEvent());
      RaiseEventNotificaHost();
    }
  }

  #endregion

  #region Pneumatici

  /// <summary>
  /// Runs two passes: first the tyres to mount, then the tyres to dismount, and logs the lists
  /// before and after. Each input is matched by id against both lists, so a tyre moves between them
  /// instead of being duplicated. The lookups read the input Id through ForceGetValue, so every
  /// input is expected to carry one.
  /// </summary>
  public void CreaOAggiornaDatiPneumatici<TLogger>(
    IEnumerable<CreaOAggiornaDatiPneumaticoInUso> pneumaticiDaMettereInUso,
    IEnumerable<CreaOAggiornaDatiPneumaticoSmontato> pneumaticiDaMettereSmontati,
    ILogger<TLogger> logger,
    string chiamante
  )
  {
    logger.LogInformation("CreaOAggiornaDatiPneumatici. Chiamante: {chiamante}", chiamante);
    logger.LogInformation("CreaOAggiornaDatiPneumatici. Ids dei pneumatici in uso già presenti: {idsPneumatici}. Scheda: {scheda}",
      string.Join(", ", PneumaticiInUso.Select(p => p.Id.Value)), Id.Value);
    logger.LogInformation("CreaOAggiornaDatiPneumatici. Ids dei pneumatici smontati già presenti: {idsPneumatici}. Scheda: {scheda}",
      string.Join(", ", PneumaticiSmontati.Select(p => p.Id.Value)), Id.Value);
    logger.LogInformation("CreaOAggiornaDatiPneumatici. Ids dei pneumatici in input da mettere in uso: {idsPneumatici}. Scheda: {scheda}",
      string.Join(", ", pneumaticiDaMettereInUso.Select(p => p.Id.Match(x => x, Identity.Empty).Value)), Id.Value);
    logger.LogInformation("CreaOAggiornaDatiPneumatici. Ids dei pneumatici in input da mettere smontati: {idsPneumatici}. Scheda: {scheda}",
      string.Join(", ", pneumaticiDaMettereSmontati.Select(p => p.Id.Match(x => x, Identity.Empty).Value)), Id.Value);

    // The limit is the vehicle's tyre count, or the Auto count when TipoVeicolo is absent. For
    // example, with a limit of 4 and 5 inputs, only a warning is logged and no tyre is mounted,
    // but the dismount pass below still runs.
    if (pneumaticiDaMettereInUso.Count() > TipoVeicolo.Match(x => x.NumeroPneumatici, Model.ValueObjects.TipoVeicolo.Auto.NumeroPneumatici))
    {
      logger.LogWarning("CreaOAggiornaDatiPneumatici sta tentando di mettere in uso {numeroPneumatici} pneumatici. Non è consentito. Scheda: {scheda}",
        pneumaticiDaMettereInUso.Count(), Id.Value);
    }
    else
    {
      logger.LogInformation("CreaOAggiornaDatiPneumatici sta tentando di mettere in uso {numeroPneumatici} pneumatici. Scheda: {scheda}",
        pneumaticiDaMettereInUso.Count(), Id.Value);

      foreach (var pneumatico in pneumaticiDaMettereInUso)
      {
        var nuovo = true;

        // Search order: first the mounted list, then the dismounted list. A tyre found in neither
        // list is added as new, keeping the id from the input.
        var pneumaticoInUso =
          pneumaticiInUso.FirstOrDefault(x => x.Id == pneumatico.Id.ForceGetValue());

        if (pneumaticoInUso is null)
        {
          var pneumaticoSmontato = pneumaticiSmontati.FirstOrDefault(x => x.Id == pneumatico.Id.ForceGetValue());
          if (pneumaticoSmontato is not null)
          {
            // A dismounted tyre is moved across through Rimonta, then updated with the input data
            // by Modifica below.
            nuovo = false;

            pneumaticiSmontati.Remove(pneumaticoSmontato);
            pneumaticoInUso = pneumaticoSmontato.Rimonta();
            pneumaticiInUso.Add(pneumaticoInUso);
          }
        }
        else
        {
          nuovo = false;
        }

        if (nuovo)
        {
          // The fifth argument is always Nothing for tyres created here.
          pneumaticiInUso.Add(
            new PneumaticoInUso(
              pneumatico.Id.ForceGetValue(),
              pneumatico.Marca,
              pneumatico.Modello,
              pneumatico.Categoria,
              Maybe.Nothing<string>(),
              pneumatico.Misura,
              pneumatico.Dot,
              pneumatico.Posizione,
              pneumatico.Usura,
              pneumatico.Nuovo
            )
          );
        }
        else
        {
          pneumaticoInUso!.Modifica(
            pneumatico.Nuovo,
            pneumatico.Marca,
            pneumatico.Modello,
            pneumatico.Categoria,
            pneumatico.Misura,
            pneumatico.Dot,
            pneumatico.Posizione,
            pneumatico.Usura
          );
        }
      }
    }

    // Mirrors the mount pass: a mounted tyre with the same id is removed and converted through
    // Smonta with the input destination. Because this pass runs second, an id present in both
    // inputs ends up dismounted.
    foreach (var pneumatico in pneumaticiDaMettereSmontati)
    {
      var nuovo = true;

      var pneumaticoSmontato =
        pneumaticiSmontati.FirstOrDefault(x => x.Id == pneumatico.Id.ForceGetValue());

      if (pneumaticoSmontato is null)
      {
        var pneumaticoInUso = pneumaticiInUso.FirstOrDefault(x => x.Id == pneumatico.Id.ForceGetValue());
        if (pneumaticoInUso is not null)
        {
          nuovo = false;

          pneumaticiInUso.Remove(pneumaticoInUso);
          pneumaticoSmontato = pneumaticoInUso.Smonta(pneumatico.Destinazione, Maybe.Nothing<string>());
          pneumaticiSmontati.Add(pneumaticoSmontato);
        }
      }
      else
      {
        nuovo = false;
      }

      if (nuovo)
      {
        pneumaticiSmontati.Add(
          new PneumaticoSmontato(
            pneumatico.Id.ForceGetValue(),
            pneumatico.Marca,
            pneumatico.Modello,
            pneumatico.Categoria,
            Maybe.Nothing<string>(),
            pneumatico.Misura,
            pneumatico.Dot,
            pneumatico.Posizione,
            pneumatico.Usura,
            pneumatico.Destinazione,
            pneumatico.TipoCerchio,
            pneumatico.Ubicazione
          )
        );
      }
      else
      {
        pneumaticoSmontato!.Modifica(
          pneumatico.Marca,
          pneumatico.Modello,
          pneumatico.Categoria,
          pneumatico.Misura,
          pneumatico.Dot,
          pneumatico.Posizione,
          pneumatico.Usura,
          pneumatico.Destinazione,
          pneumatico.TipoCerchio,
          pneumatico.Ubicazione
        );
      }
    }

    // This count is the size of the whole mounted list after both passes, not the number of tyres
    // added by this call.
    logger.LogInformation("CreaOAggiornaDatiPneumatici ha messo in uso {numeroPneumatici} pneumatici. Scheda: {scheda}",
      PneumaticiInUso.Count(), Id.Value);
    logger.LogInformation("CreaOAggiornaDatiPneumatici. Ids dei pneumatici in uso: {idsPneumatici}. Scheda: {scheda}",
      string.Join(", ", PneumaticiInUso.Select(p => p.Id.Value)), Id.Value);
    logger.LogInformation("CreaOAggiornaDatiPneumatici. Ids dei pneumatici smontati: {idsPneumatici}. Scheda: {scheda}",
      string.Join(", ", PneumaticiSmontati.Select(p => p.Id.Value)), Id.Value);
  }

  #endregion

  #region Sync crm ed erp

  /// <summary>
  /// The ERP event carries the centre id and versions; the CRM event carries no data.
  /// </summary>
  public void VariataDaErp()
  {
    RaiseEventVariataDaErp();
  }

  public void VariataDaCrm()
  {
    RaiseEvent(new SchedaDiLavoroVariataDaCrmEvent());
  }

  #endregion

  #region Modifica Informazioni

  /// <summary>
  /// The first-save signature is set only when it is still absent, so the first addetto recorded
  /// keeps it across later privacy or acceptance changes.
  /// </summary>
  public void ImpostaInformativaPrivacyComunicata(Addetto addetto)
  {
    InformativaPrivacyComunicata = true;
    FirmaPrimoSalvataggio.IfHasNotValueDo(() =>
      FirmaPrimoSalvataggio = FirmaAddetto.Firma(addetto).ToMaybe());
  }

  public void ImpostaInformativaPrivacyNonComunicata(Addetto addetto)
  {
    InformativaPrivacyComunicata = false;
    FirmaPrimoSalvataggio.IfHasNotValueDo(() =>
      FirmaPrimoSalvataggio = FirmaAddetto.Firma(addetto).ToMaybe());
  }

  /// <summary>
  /// A null signature clears any previous acceptance. Otherwise the acceptance time is taken from
  /// the local clock through DateTime.Now.
  /// </summary>
  public void ImpostaAccettazioneLavori(string? firma, Addetto addetto)
  {
    if (firma is not null)
    {
      AccettazioneLavori = new AccettazioneLavori(LocalDateTime.FromDateTime(DateTime.Now), firma).ToMaybe();
    }
    else
    {
      AccettazioneLavori = Maybe.Nothing<AccettazioneLavori>();
    }

    FirmaPrimoSalvataggio.IfHasNotValueDo(() =>
      FirmaPrimoSalvataggio = FirmaAddetto.Firma(addetto).ToMaybe());
  }

  #endregion

  #region Notifiche
  
  /// <summary>
  /// Single throws when no configuration, or more than one, matches the notification type.
  /// </summary>
  public ConfigurazioneNotificaSms ConfigurazioneNotificaSms(TipoNotificaSms tipoNotifica) =>
    ConfigurazioniNotificheSms.Single(x => x.TipoNotifica == tipoNotifica);

  #endregion

  internal void ModificaTipoCliente(Cliente cliente)
  {
    TipoCliente = cliente.Tipo;
  }

  /// <summary>
  /// Missing versions become null so the event can carry optional strings.
  /// </summary>
  private void RaiseEventNotificaHost()
  {
    var @event = new SchedaDiLavoroNotificaHostEvent(IdCentro.Value,
      ErpVersion.Match<string?>(x => x, () => null), CrmVersion.Match<string?>(x => x, () => null));

    RaiseEvent(@event);
  }

  private void RaiseEventVariataDaErp()
  {
    var @event = new SchedaDiLavoroVariataDaErpEvent(IdCentro.Value,
      ErpVersion.Match<string?>(x => x, () => null), CrmVersion.Match<string?>(x => x, () => null));

    RaiseEvent(@event);
  }

  /// <summary>
  /// Replaces the whole mounted list. Unlike CreaOAggiornaDatiPneumatici, it does not keep ids:
  /// every tyre gets a new identity, and Nuovo is set to false. The read-only flag is set before
  /// validation.
  /// </summary>
  [Obsolete]
  public void ImpostaPneumaticiInUso(IEnumerable<ApiPneumaticoInUso> pneumatici, bool solaLettura = false)
  {
    var notificationHandler = new SchedaDiLavoroErrorNotificationHandler();

    LavoriEPneumaticiInSolaLettura = solaLettura;

    // Both checks report through the same notification context: a sheet that is InConsegna or
    // Terminata, and more tyres than the vehicle allows, with Auto as the default vehicle type.
    using (var context = notificationHandler.CreateContext())
    {
      if (Stato == StatoSchedaDiLavoro.InConsegna || Stato == StatoSchedaDiLavoro.Terminata)
      {
        notificationHandler.HandleStatoSchedaNonValidoPerOperazioneRichiesta(context);
      }

      if (pneumatici.Count() > TipoVeicolo.Match(t => t.NumeroPneumatici, Model.ValueObjects.TipoVeicolo.Auto.NumeroPneumatici))
      {
        notificationHandler.HandleNumeroPneumaticiInUsoNonValidi(context);
      }
    }

    // Earlier mounted tyres are discarded, and dismounted tyres are left as they are.
    pneumaticiInUso.Clear();
  
    // One queue is shared across the loop, so each position is resolved in the context of the
    // positions already handed out for this vehicle type.
    var queue = new QueuePosizioniPneumatico(TipoVeicolo.Else(Model.ValueObjects.TipoVeicolo.Auto));
    
    foreach (var pneumatico in pneumatici)
    {
      var posizione = queue.GetPosizionePneumatico(pneumatico.Posizione);

      var pneumaticoInUso = new PneumaticoInUso(
        Identity.NewIdentity(),
        pneumatico.Marca,
        pneumatico.Modello,
        pneumatico.Categoria,
        pneumatico.Cai,
        pneumatico.Misura,
        pneumatico.Dot,
        posizione,
        pneumatico.Usura,
        false
      );

      pneumaticiInUso.Add(pneumaticoInUso);
    }
    
    RaiseEventNotificaHost();
  }
}
