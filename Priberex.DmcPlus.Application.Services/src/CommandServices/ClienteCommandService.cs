/*
 * Application service that turns client commands into changes on client aggregates:
 * create-or-update keyed by DMC, CRM or ERP identifiers, soft delete, merging of CRM codes, and
 * creation or editing of B2C and B2B clients, with or without a similarity check. Each method
 * opens its own validator context in a using block, resolves the centre, property or client
 * through the validator, builds the value objects, and then runs the mutation and save inside
 * context.IfIsValidAsync. That call is where an invalid context stops the work. Writes go through
 * the repository. The duplicate-checking variants ask clienteQuery for similar clients first and
 * return Ko without saving if any are found.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Contracts.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.CentroServizi.Domain.Services;
using Priberex.DmcPlus.Infrastructure.Security;
using NodaTime;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

public class ClienteCommandService : IClienteCommandService
{
  /// <summary>
  /// Supplies the per-operation context and every lookup or validation step that decides whether
  /// the save inside IfIsValidAsync runs.
  /// </summary>
  private readonly DmcApplicationServiceValidator validator;
  private readonly IClienteRepository clienteRepository;
  private readonly IClienteFactory clienteFactory;
  private readonly IClienteQuery clienteQuery;
  /// <summary>
  /// Read only by CreaAggiornaClienteAsync, to mark changes that arrive from the ERP caller.
  /// </summary>
  private readonly ISecurityContext securityContext;
  /// <summary>
  /// Used only by CreaAggiornaClienteAsync, to compare the incoming DMC, CRM and ERP versions with
  /// the stored client before any change.
  /// </summary>
  private readonly IControlloVersioniService controlloVersioniService;

  public ClienteCommandService(DmcApplicationServiceValidator validator, IClienteRepository clienteRepository, IClienteFactory clienteFactory,
    IClienteQuery clienteQuery, ISecurityContext securityContext, IControlloVersioniService controlloVersioniService)
  {
    this.validator = validator;
    this.clienteRepository = clienteRepository;
    this.clienteFactory = clienteFactory;
    this.clienteQuery = clienteQuery;
    this.securityContext = securityContext;
    this.controlloVersioniService = controlloVersioniService;
  }

  /// <summary>
  /// Crea un cliente se non esiste, in caso di esistenza effettua un aggiornamento.
  /// </summary>
  public async Task<RisultatoOperazione> CreaAggiornaClienteAsync(CreaModificaClienteCommand command)
  {
    using (var context = this.validator.CreateContext())
    {
      // Both codes start as Nothing so that a blank or whitespace identifier leaves the client's
      // stored code untouched instead of overwriting it.
      Maybe<CodiceEsterno> crmId = new Nothing<CodiceEsterno>();
      Maybe<CodiceEsterno> erpId = new Nothing<CodiceEsterno>();

      // decodifica input
      if (!string.IsNullOrWhiteSpace(command.Identificativo.CrmId))
      {
        crmId = CodiceEsterno.Parse(command.Identificativo.CrmId).ToMaybe();
      }

      if (!string.IsNullOrWhiteSpace(command.Identificativo.ErpId))
      {
        erpId = CodiceEsterno.Parse(command.Identificativo.ErpId).ToMaybe();
      }

      // valida input
      this.validator.ControlloChiavi(context, command.Identificativo.DmcId, command.Identificativo.CrmId, command.Identificativo.ErpId);
      
      var centro = await this.validator.FindCentroFromContextAsync(context, CodiceCentro.Parse(command.CodiceCentro));
      // The OrDefault lookup yields Nothing when no client matches, and that absence is what
      // selects the creation branch further down.
      var cliente = await this.validator.FindOrDefaultClienteFromContextAsync(context, centro, command.Identificativo.DmcId, command.Identificativo.CrmId, command.Identificativo.ErpId, false);

      // An existing client becomes Aggiornamento or ControlloVersioneFallito depending on the
      // version check. A missing client is provisionally Aggiornamento, and the creation branch
      // later switches it to Creazione.
      var tipoOperazione = cliente.Match(
        c => this.controlloVersioniService.CheckVersione(c, command.Identificativo.DmcVersion, command.Identificativo.CrmVersion, command.Identificativo.ErpVersion)
          ? OperazioneEffettuata.Aggiornamento : OperazioneEffettuata.ControlloVersioneFallito,
        () => OperazioneEffettuata.Aggiornamento);

      if (tipoOperazione == OperazioneEffettuata.ControlloVersioneFallito)
      {
        // The failed value can only come from the existing-client branch, so cliente holds a value
        // here. Returning at this point leaves the client unchanged and unsaved.
        return new RisultatoOperazione(cliente.ForceGetValue(), tipoOperazione);
      }

      Maybe<AnagraficaClienteB2B> b2b = new Nothing<AnagraficaClienteB2B>();
      Maybe<AnagraficaClienteB2C> b2c = new Nothing<AnagraficaClienteB2C>();

      // B2B wins when both payloads are present, so a B2C payload sent together with a B2B one is
      // ignored. With neither payload, a missing client is never created, and the method ends with
      // the default RisultatoOperazione.
      if(command.ClienteB2B != null) // -> B2B
      {
        b2b = this.validator.CreaAnagraficaB2B(context, command.ClienteB2B).ToMaybe();
      }
      else if(command.ClienteB2C != null) // -> B2C
      {
        b2c = this.validator.CreaAnagraficaB2C(context, command.ClienteB2C).ToMaybe();
      }

      // esegue configurazione, only while the context is valid: a new client needs the centre
      await context.IfIsValidAsync(() => cliente.DoAsync(c =>
      {
        b2b.IfHasValueDo(a => c.AggiornaB2B(a));
        b2c.IfHasValueDo(a => c.AggiornaB2C(a));
      }, async () =>
      {
        // Privacy true with a date gives AccettataSenzaFirma on that date, and false gives
        // NonAccettata. Anything else, including true without a date or null, gives NonComunicata.
        var informativaPrivacy = command.Privacy == true && command.DataSottoscrizionePrivacy.HasValue
          ? InformativaPrivacy.AccettataSenzaFirma(LocalDate.FromDateTime(command.DataSottoscrizionePrivacy.Value))
          : command.Privacy == false
            ? InformativaPrivacy.NonAccettata(new Nothing<string>())
            : InformativaPrivacy.NonComunicata();

        tipoOperazione = OperazioneEffettuata.Creazione;

        // Reassigns the captured cliente variable, so the steps after DoAsync see the newly built
        // client. centro is forced here because this lambda runs only inside IfIsValidAsync.
        await b2b.IfHasValueDoAsync(async a => cliente = (await this.clienteFactory.CreaB2BAsync(centro.ForceGetValue(), a, crmId, erpId)).ToMaybe());
        await b2c.IfHasValueDoAsync(async a => cliente = (await this.clienteFactory.CreaB2CAsync(centro.ForceGetValue(), a, crmId, erpId)).ToMaybe());

        // The privacy notice is set only on newly created clients. Updates to existing clients
        // never touch it.
        cliente.IfHasValueDo(cc => cc.AggiornaInformativaPrivacy(informativaPrivacy));
      }));

      // Runs for existing and newly created clients alike. When the context was invalid and no
      // client existed, cliente is still Nothing and this block does nothing.
      cliente.IfHasValueDo(cc =>
      {
        crmId.IfHasValueDo(x => cc.SetCodiceCrm(x));
        erpId.IfHasValueDo(x => cc.SetCodiceErp(x));

        // Only the CRM and ERP versions are recorded here. The DMC version is used solely for the
        // earlier check.
        cc.AggiornaVersioning(command.Identificativo.CrmVersion.ToMaybe(), command.Identificativo.ErpVersion.ToMaybe());

        // se la chiamata arriva dall'erp fa il setvariatodaerp
        if (securityContext.IsErp)
        {
          cc.VariatoDaErp();
        }
      });

      // Saves only when the context is valid and a client exists. A valid context with no client,
      // which happens when neither B2B nor B2C was supplied for a new client, returns an empty
      // RisultatoOperazione.
      return await context.IfIsValidAsync(async () =>
        await cliente.MatchAsync(async cc =>
          {
            // Besides the repository's default events, this asks for ClienteNotificaHostEvent to
            // be raised for the saved client.
            await clienteRepository.SaveAsync(cc,
              new[] //aggiungo all'evento audited della base anche l'evento che serve per la notifica
                { typeof(ClienteNotificaHostEvent) });

            return new RisultatoOperazione(cliente.ForceGetValue(), tipoOperazione);
          }, new RisultatoOperazione()))
        ;
    }
  }

  /// <summary>
  /// Cancella un cliente in DMC.
  /// </summary>
  public async Task<RisultatoOperazione> CancellaClienteAsync(EliminaClienteCommand command)
  {
    using (var context = this.validator.CreateContext())
    {
      var centro = await this.validator.FindCentroFromContextAsync(context, CodiceCentro.Parse(command.CodiceCentro));
      // Unlike the OrDefault lookup, this result is forced inside IfIsValidAsync, so a valid
      // context is relied on to mean the client was found.
      var cliente = await this.validator.FindClienteFromContextAsync(context, centro,
        command.Identificativo.DmcId, command.Identificativo.CrmId, command.Identificativo.ErpId, false);
      return await context.IfIsValidAsync(async () =>
      {
        var c = cliente.ForceGetValue();
        // Soft delete: the client is marked as deleted through the repository rather than being
        // built into a new state and saved.
        await this.clienteRepository.SoftDeleteAsync(c);
        return new RisultatoOperazione(cliente.ForceGetValue(), OperazioneEffettuata.Cancellazione);
      });
    }
  }

  public async Task<RisultatoOperazione> AggregaClienteAsync(AggregazioneClienteCommand command)
  {
    using (var context = this.validator.CreateContext())
    {
      // Restricts aggregation to the CRM calling context before any lookup runs.
      this.validator.ControlloContestoCrm(context);

      var centro = await this.validator.FindCentroFromContextAsync(context, CodiceCentro.Parse(command.CodiceCentro));
      // The client is looked up by its CRM code alone, passed in the CRM position with the DMC and
      // ERP keys null.
      var cliente = await this.validator.FindClienteFromContextAsync(context, centro, null, command.Cliente, null, false);

      return await context.IfIsValidAsync(async () =>
      {
        var c = cliente.ForceGetValue();
        // Each incoming CRM id is parsed and merged into this client. The lazy Select is consumed
        // by Aggrega itself.
        c.Aggrega(command.CrmIds.Select(x => CodiceEsterno.Parse(x)));
        await this.clienteRepository.SaveAsync(c);

        return new RisultatoOperazione(cliente.ForceGetValue(), OperazioneEffettuata.Aggiornamento);
      });
    }
  }

  /// <summary>
  /// Creates a B2C client in the current user's centre and returns its new id. Cognome and Email
  /// are taken as required, and the remaining fields become optional values.
  /// </summary>
  public async Task<Guid> CreaClienteB2CAsync(CreaClienteB2CCommand command)
  {
    using var context = this.validator.CreateContext();
    var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);
    // The registry record is built before the validity check, so Email.Parse runs even when the
    // centre lookup failed.
    var anagrafica = new AnagraficaClienteB2C(command.Nome.ToMaybe(), command.Cognome, command.Cellulare.ToMaybe(), command.Telefono.ToMaybe(), Email.Parse(command.Email),
      command.Indirizzo.ToMaybe(), command.Cap.ToMaybe(), command.Comune.ToMaybe(), command.Provincia.ToMaybe(), command.Nazione.ToMaybe());
    return await context.IfIsValidAsync(async () =>
    {
      var cliente = await clienteFactory.CreaB2CAsync(centro.ForceGetValue(), anagrafica);

      await this.clienteRepository.SaveAsync(cliente);

      // The id is read after SaveAsync and is forced non-null, so the factory or the save must
      // have assigned it.
      return cliente.Id!.Value;
    });
  }

  /// <summary>
  /// Builds the client in memory, then asks for similar clients within the same property. Any
  /// direct near-clone or potential match returns Ko with their ids, and the new client is
  /// discarded unsaved.
  /// </summary>
  public async Task<RisultatoCreazioneCliente> CreaClienteB2CConControlloDuplicazioneAsync(CreaClienteB2CCommand command)
  {
    using var context = this.validator.CreateContext();
    var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);
    var anagrafica = new AnagraficaClienteB2C(command.Nome.ToMaybe(), command.Cognome, command.Cellulare.ToMaybe(), command.Telefono.ToMaybe(), Email.Parse(command.Email),
      command.Indirizzo.ToMaybe(), command.Cap.ToMaybe(), command.Comune.ToMaybe(), command.Provincia.ToMaybe(), command.Nazione.ToMaybe());
    return await context.IfIsValidAsync(async () =>
    {
      var cliente = await clienteFactory.CreaB2CAsync(centro.ForceGetValue(), anagrafica);

      var (semicloniDiretti, potenzialiSimili) = await clienteQuery.ClientiSimiliPerProprietaAsync(cliente);
      // Either list on its own is enough to refuse, for example one near-clone and zero potential
      // matches still gives Ko.
      if (semicloniDiretti.Any() || potenzialiSimili.Any())
      {
        return RisultatoCreazioneCliente.Ko(semicloniDiretti.Select(x => x.Value), potenzialiSimili.Select(x => x.Value));
      }

      await this.clienteRepository.SaveAsync(cliente);

      return RisultatoCreazioneCliente.Ok(cliente.Id!.Value);
    });
  }

  /// <summary>
  /// Same flow as the B2C creation, with a B2B registry record keyed on RagioneSociale.
  /// </summary>
  public async Task<Guid> CreaClienteB2BAsync(CreaClienteB2BCommand command)
  {
    using var context = this.validator.CreateContext();
    var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);
    // New B2B clients are always created without a contact person. Only the modify methods build
    // one from the command.
    var referente = new Nothing<ReferenteClienteB2B>();
    var anagrafica = new AnagraficaClienteB2B(command.RagioneSociale, command.PartitaIva.ToMaybe(), command.Cellulare.ToMaybe(), command.Telefono.ToMaybe(), Email.Parse(command.Email),
      command.Indirizzo.ToMaybe(), command.Cap.ToMaybe(), command.Comune.ToMaybe(), command.Provincia.ToMaybe(), command.Nazione.ToMaybe(), referente);
    return await context.IfIsValidAsync(async () =>
    {
      var cliente = await clienteFactory.CreaB2BAsync(centro.ForceGetValue(), anagrafica);

      await this.clienteRepository.SaveAsync(cliente);

      return cliente.Id!.Value;
    });
  }

  /// <summary>
  /// B2B counterpart of the duplicate-checked creation: nothing is saved when either similarity
  /// list is non-empty.
  /// </summary>
  public async Task<RisultatoCreazioneCliente> CreaClienteB2BConControlloDuplicazioneAsync(CreaClienteB2BCommand command)
  {
    using var context = this.validator.CreateContext();
    var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);
    var referente = new Nothing<ReferenteClienteB2B>();
    var anagrafica = new AnagraficaClienteB2B(command.RagioneSociale, command.PartitaIva.ToMaybe(), command.Cellulare.ToMaybe(), command.Telefono.ToMaybe(), Email.Parse(command.Email),
      command.Indirizzo.ToMaybe(), command.Cap.ToMaybe(), command.Comune.ToMaybe(), command.Provincia.ToMaybe(), command.Nazione.ToMaybe(), referente);
    return await context.IfIsValidAsync(async () =>
    {
      var cliente = await clienteFactory.CreaB2BAsync(centro.ForceGetValue(), anagrafica);

      var (semicloniDiretti, potenzialiSimili) = await clienteQuery.ClientiSimiliPerProprietaAsync(cliente);
      if (semicloniDiretti.Any() || potenzialiSimili.Any())
      {
        return RisultatoCreazioneCliente.Ko(semicloniDiretti.Select(x => x.Value), potenzialiSimili.Select(x => x.Value));
      }

      await this.clienteRepository.SaveAsync(cliente);

      return RisultatoCreazioneCliente.Ok(cliente.Id!.Value);
    });
  }

  public async Task ModificaClienteB2CAsync(ModificaClienteB2CCommand command)
  {
    using var context = this.validator.CreateContext();
    // The property comes from the current user, and the client is then looked up by id within that
    // property. BindAsync yields Nothing for the client when the property is missing.
    var cliente = await (await this.validator.ProprietaDaUtenteCorrenteAsync(context).ConfigureAwait(false))
      .BindAsync(async p => await this.validator.ClienteProprietaPerIdAsync(context, Identity.From(command.Id), p).ConfigureAwait(false)).ConfigureAwait(false);
    var anagrafica = new AnagraficaClienteB2C(command.Nome.ToMaybe(), command.Cognome, command.Cellulare.ToMaybe(), command.Telefono.ToMaybe(), Email.Parse(command.Email),
      command.Indirizzo.ToMaybe(), command.Cap.ToMaybe(), command.Comune.ToMaybe(), command.Provincia.ToMaybe(), command.Nazione.ToMaybe());
    await context.IfIsValidAsync(async () =>
    {
      var c = cliente.ForceGetValue();
      c.AggiornaB2C(anagrafica);
      // A non-null, non-empty id sets the default MasterCheck template. Null or Guid.Empty removes
      // it, so omitting the field clears any existing default.
      if (command.IdTemplateMasterCheck != null && command.IdTemplateMasterCheck != Guid.Empty)
      {
        c.ImpostaTemplateMasterCheckPredefinito(Identity.From(command.IdTemplateMasterCheck.Value));
      }
      else
      {
        c.RimuoviTemplateMasterCheckPredefinito();
      }
      await this.clienteRepository.SaveAsync(c);
    });
  }

  /// <summary>
  /// The changes are applied to the loaded aggregate first, so the similarity check compares the
  /// edited data.
  /// </summary>
  public async Task<RisultatoModificaCliente> ModificaClienteB2CConControlloDuplicazioneAsync(ModificaClienteB2CCommand command)
  {
    using var context = this.validator.CreateContext();
    var cliente = await (await this.validator.ProprietaDaUtenteCorrenteAsync(context).ConfigureAwait(false))
      .BindAsync(async p => await this.validator.ClienteProprietaPerIdAsync(context, Identity.From(command.Id), p).ConfigureAwait(false)).ConfigureAwait(false);
    var anagrafica = new AnagraficaClienteB2C(command.Nome.ToMaybe(), command.Cognome, command.Cellulare.ToMaybe(), command.Telefono.ToMaybe(), Email.Parse(command.Email),
      command.Indirizzo.ToMaybe(), command.Cap.ToMaybe(), command.Comune.ToMaybe(), command.Provincia.ToMaybe(), command.Nazione.ToMaybe());
    return await context.IfIsValidAsync(async () =>
    {
      var c = cliente.ForceGetValue();
      c.AggiornaB2C(anagrafica);
      if (command.IdTemplateMasterCheck != null && command.IdTemplateMasterCheck != Guid.Empty)
      {
        c.ImpostaTemplateMasterCheckPredefinito(Identity.From(command.IdTemplateMasterCheck.Value));
      }
      else
      {
        c.RimuoviTemplateMasterCheckPredefinito();
      }

      // Runs after the in-memory edit. On Ko the edit is not saved, so the stored client keeps its
      // previous data.
      var (semicloniDiretti, potenzialiSimili) = await clienteQuery.ClientiSimiliPerProprietaAsync(c);
      if (semicloniDiretti.Any() || potenzialiSimili.Any())
      {
        return RisultatoModificaCliente.Ko(semicloniDiretti.Select(x => x.Value), potenzialiSimili.Select(x => x.Value));
      }

      await this.clienteRepository.SaveAsync(c);
      return RisultatoModificaCliente.Ok();
    });
  }

  /// <summary>
  /// Unlike B2B creation, editing always replaces the contact person with one built from the
  /// command's Referente fields.
  /// </summary>
  public async Task ModificaClienteB2BAsync(ModificaClienteB2BCommand command)
  {
    using var context = this.validator.CreateContext();
    var cliente = await (await this.validator.ProprietaDaUtenteCorrenteAsync(context).ConfigureAwait(false))
      .BindAsync(async p => await this.validator.ClienteProprietaPerIdAsync(context, Identity.From(command.Id), p).ConfigureAwait(false)).ConfigureAwait(false);
    // The contact person's email goes through Email.Parse just like the main email.
    var referente = ReferenteClienteB2B.From(command.ReferenteNome, command.ReferenteCognome,
      command.ReferenteRuolo, Email.Parse(command.ReferenteEmail), command.ReferenteTelefono, command.ReferenteCellulare);
    var anagrafica = new AnagraficaClienteB2B(command.RagioneSociale, command.PartitaIva.ToMaybe(), command.Cellulare.ToMaybe(), command.Telefono.ToMaybe(), Email.Parse(command.Email),
      command.Indirizzo.ToMaybe(), command.Cap.ToMaybe(), command.Comune.ToMaybe(), command.Provincia.ToMaybe(), command.Nazione.ToMaybe(), referente);
    await context.IfIsValidAsync(async () =>
    {
      var c = cliente.ForceGetValue();
      c.AggiornaB2B(anagrafica);
      if (command.IdTemplateMasterCheck != null && command.IdTemplateMasterCheck != Guid.Empty)
      {
        c.ImpostaTemplateMasterCheckPredefinito(Identity.From(command.IdTemplateMasterCheck.Value));
      }
      else
      {
        c.RimuoviTemplateMasterCheckPredefinito();
      }
      await this.clienteRepository.SaveAsync(c);
    });
  }

  /// <summary>
  /// B2B edit with a similarity check: the record and template are applied first, and the save
  /// happens only when no similar client is found.
  /// </summary>
  public async Task<RisultatoModificaCliente> ModificaClienteB2BConControlloDuplicazioneAsync(ModificaClienteB2BCommand command)
  {
    using var context = this.validator.CreateContext();
    var cliente = await (await this.validator.ProprietaDaUtenteCorrenteAsync(context).ConfigureAwait(false))
      .BindAsync(async p => await this.validator.ClienteProprietaPerIdAsync(context, Identity.From(command.Id), p).ConfigureAwait(false)).ConfigureAwait(false);
    var referente = ReferenteClienteB2B.From(command.ReferenteNome, command.ReferenteCognome,
      command.ReferenteRuolo, Email.Parse(command.ReferenteEmail), command.ReferenteTelefono, command.ReferenteCellulare);
    var anagrafica = new AnagraficaClienteB2B(command.RagioneSociale, command.PartitaIva.ToMaybe(), command.Cellulare.ToMaybe(), command.Telefono.ToMaybe(), Email.Parse(command.Email),
      command.Indirizzo.ToMaybe(), command.Cap.ToMaybe(), command.Comune.ToMaybe(), command.Provincia.ToMaybe(), command.Nazione.ToMaybe(), referente);
    return await context.IfIsValidAsync(async () =>
    {
      var c = cliente.ForceGetValue();
      c.AggiornaB2B(anagrafica);
      if (command.IdTemplateMasterCheck != null && command.IdTemplateMasterCheck != Guid.Empty)
      {
        c.ImpostaTemplateMasterCheckPredefinito(Identity.From(command.IdTemplateMasterCheck.Value));
      }
      else
      {
        c.RimuoviTemplateMasterCheckPredefinito();
      }

      // Both similarity lists are mapped to their raw values for the Ko result, and nothing is
      // persisted in that case.
      var (semicloniDiretti, potenzialiSimili) = await clienteQuery.ClientiSimiliPerProprietaAsync(c);
      if (semicloniDiretti.Any() || potenzialiSimili.Any())
      {
        return RisultatoModificaCliente.Ko(semicloniDiretti.Select(x => x.Value), potenzialiSimili.Select(x => x.Value));
      }

      await this.clienteRepository.SaveAsync(c);
      return RisultatoModificaCliente.Ok();
    });
  }
}
