using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.CentroServizi.Domain.Services;
using Priberex.DmcPlus.Infrastructure.Security;
using NodaTime;
using AnagraficaClienteB2B = Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaClienteB2B;
using AnagraficaClienteB2C = Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaClienteB2C;
using ReferenteClienteB2B = Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.ReferenteClienteB2B;
using AnagraficaGestore = Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaGestore;
using AnagraficaPersona = Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.AnagraficaPersona;

namespace Priberex.DmcPlus.Application.Services;

public class DmcApplicationServiceValidator : ApplicationServiceValidator<DmcApplicationServiceErrorNotificationHandler>
{
    private readonly Maybe<Centro> CentroNonValorizzato = new Nothing<Centro>();

    private readonly IConfigurazioneSistemaRepository configurazioneSistemaRepository;
    private readonly IConfigurazioneCentroRepository configurazioneCentroRepository;
    private readonly IProprietaRepository proprietaRepository;
    private readonly ICentroRepository centroRepository;
    private readonly IAddettoRepository addettoRepository;
    private readonly IPonteRepository ponteRepository;
    private readonly ISecurityContext securityContext;
    private readonly IMasterCheckRepository masterCheckRepository;
    private readonly ITemplateMasterCheckRepository templateMasterCheckRepository;
    private readonly IClienteRepository clienteRepository;
    private readonly ISchedaDiLavoroRepository schedaDiLavoroRepository;
    private readonly IVeicoloRepository veicoloRepository;
    private readonly IMarcaPneumaticoRepository marcaPneumaticoRepository;
    private readonly ITipoAlimentazioneRepository tipoAlimentazioneRepository;
    private readonly ITemplateModelliServiziRepository templateModelliServiziRepository;
    private readonly IModelloServizioRepository modelloServizioRepository;
    private readonly IUtenteRepository utenteRepository;
    private readonly ISchedaDiLavoroApiViewQuery schedaDiLavoroApiViewQuery;
    private readonly ITemplateMasterCheckService templateMasterCheckService;

    public DmcApplicationServiceValidator(
        DmcApplicationServiceErrorNotificationHandler notificationHandler,
        IValidationContextFactory validationContextFactory,
        IConfigurazioneSistemaRepository configurazioneSistemaRepository,
        IConfigurazioneCentroRepository configurazioneCentroRepository,
        IProprietaRepository proprietaRepository,
        ICentroRepository centroRepository,
        IAddettoRepository addettoRepository,
        IClienteRepository clienteRepository,
        ISchedaDiLavoroRepository schedaDiLavoroRepository,
        IVeicoloRepository veicoloRepository,
        IPonteRepository ponteRepository,
        ISecurityContext securityContext,
        IMasterCheckRepository masterCheckRepository,
        ITemplateMasterCheckRepository templateMasterCheckRepository,
        IMarcaPneumaticoRepository marcaPneumaticoRepository,
        ITipoAlimentazioneRepository tipoAlimentazioneRepository,
        ITemplateModelliServiziRepository templateModelliServiziRepository,
        IModelloServizioRepository modelloServizioRepository,
        IUtenteRepository utenteRepository,
        ISchedaDiLavoroApiViewQuery schedaDiLavoroApiViewQuery,
        ITemplateMasterCheckService templateMasterCheckService)
        : base(notificationHandler, validationContextFactory)
    {
        this.configurazioneSistemaRepository = configurazioneSistemaRepository;
        this.configurazioneCentroRepository = configurazioneCentroRepository;
        this.proprietaRepository = proprietaRepository;
        this.centroRepository = centroRepository;
        this.addettoRepository = addettoRepository;
        this.ponteRepository = ponteRepository;
        this.clienteRepository = clienteRepository;
        this.schedaDiLavoroRepository = schedaDiLavoroRepository;
        this.veicoloRepository = veicoloRepository;
        this.securityContext = securityContext;
        this.masterCheckRepository = masterCheckRepository;
        this.templateMasterCheckRepository = templateMasterCheckRepository;
        this.marcaPneumaticoRepository = marcaPneumaticoRepository;
        this.tipoAlimentazioneRepository = tipoAlimentazioneRepository;
        this.templateModelliServiziRepository = templateModelliServiziRepository;
        this.modelloServizioRepository = modelloServizioRepository;
        this.utenteRepository = utenteRepository;
        this.schedaDiLavoroApiViewQuery = schedaDiLavoroApiViewQuery;
        this.templateMasterCheckService = templateMasterCheckService;
    }

    /// <summary>
    /// Reports a blank plate and then gives no plate (null), so the caller must check the
    /// notifications before trusting the result.
    /// </summary>
    internal async Task<Targa> ValidaTarga(IValidationContext context, string targa)
    {
        if (string.IsNullOrWhiteSpace(targa))
        {
            this.notificationHandler.HandleCampoObbligatorio(context.NotificationContext, "Targa");
            return null!;
        }

        return Targa.Parse(targa);
    }

    /// <summary>
    /// Passes when at least one key is usable. A dmcId that is not a valid Guid counts as absent,
    /// because TryParse leaves id as Guid.Empty; for example "abc" with no CRM or ERP code is
    /// reported as invalid keys.
    /// </summary>
    internal void ControlloChiavi(IValidationContext context, string dmcId, string crmId, string erpId)
    {
        Guid.TryParse(dmcId, out var id);

        if (string.IsNullOrEmpty(crmId) && string.IsNullOrEmpty(erpId) && id == Guid.Empty)
        {
            this.notificationHandler.HandleChiaviNonValide(context.NotificationContext);
        }
    }

    /// <summary>
    /// Passes when the card's state code matches any of the given states. With no states passed,
    /// every card fails.
    /// </summary>
    internal void ValidaStatiSchedaValidi(IValidationContext context,
        RiepilogoSchedaDiLavoroApiQueryModel scheda,
        params StatoSchedaDiLavoro[] stati)
    {
        if (!stati.Select(s => s.Codice).Contains(scheda.Stato))
        {
            this.notificationHandler.HandleStatoSchedaNonValidoPerOperazioneRichiesta(context.NotificationContext);
        }
    }

    /// <summary>
    /// A completed card must have a completion date strictly before today, local server time. A
    /// null DataTermine passes.
    /// </summary>
    internal void ValidaDataSchedaTerminata(IValidationContext context,
        RiepilogoSchedaDiLavoroApiQueryModel scheda)
    {
        if (scheda.Stato == StatoSchedaDiLavoro.Terminata.Codice &&
            scheda.DataTermine != null &&
            scheda.DataTermine >= DateTime.Now.Date)
        {
            this.notificationHandler.HandleDataTermineNonValidaSchedaTerminata(context.NotificationContext);
        }
    }

    internal async Task<Maybe<Veicolo>> FindByOrdDefaultVeicoloByTarga(IValidationContext context, Maybe<Centro> centro, Targa targa)
    {
        Maybe<Veicolo> veicolo = new Nothing<Veicolo>();

        await centro.IfHasValueDoAsync(async c =>
        {
            veicolo = await this.veicoloRepository.FindByTarga(c, targa);
        });

        return veicolo;
    }

    /// <summary>
    /// Resolution order: a non-blank dmcId always wins and the CRM/ERP codes are then ignored. A
    /// CRM code is used only for a CRM caller with a centre; an ERP code given with it is tried
    /// first, and the CRM code only if that finds nothing. The ERP fallback below runs for an ERP
    /// caller whenever nothing has been found yet, so a caller that is both CRM and ERP may hit the
    /// ERP lookup twice.
    /// </summary>
    internal async Task<Maybe<Veicolo>> FindOrDefaultVeicoloFormContextAsync(IValidationContext context, Maybe<Centro> centro, string? dmcId = null, string? crmId = null, string? erpId = null, bool includeSoftDelete = false)
    {
        Maybe<Veicolo> veicolo = new Nothing<Veicolo>();

        if (!string.IsNullOrWhiteSpace(dmcId))
        {
            var id = Identity.Parse(dmcId);
            veicolo = includeSoftDelete ? await this.veicoloRepository.FindIncludingSoftDeletedAsync(id) : await this.veicoloRepository.FindAsync(id);

            veicolo.IfHasValueDo(v =>
            {
                centro.IfHasValueDo(cc =>
                {
                    // Vehicles belong to a Proprieta, not to a single centre, so any centre of the
                    // same Proprieta may see the vehicle. On mismatch the vehicle is still
                    // returned; only a notification is raised.
                    if (v.IdProprieta != cc.IdProprieta)
                    {
                        this.notificationHandler.HandleAccessoVeicoloNonConsentito(context.NotificationContext, v.Id.Value.ToString());
                    }
                });
            });
        }
        else if (!string.IsNullOrEmpty(crmId) && this.securityContext.IsCrm && centro != this.CentroNonValorizzato)
        {
            if (!string.IsNullOrEmpty(erpId))
            {
                veicolo = await this.veicoloRepository.FindByErpAsync(centro.ForceGetValue(), CodiceEsterno.Parse(erpId));
            }

            await veicolo.IfHasNotValueDoAsync(async () =>
            {
                veicolo = await this.veicoloRepository.FindByCrmAsync(centro.ForceGetValue(), CodiceEsterno.Parse(crmId));
            });
        }

        // This block runs after either branch above, so a dmcId that finds nothing still falls
        // back to the ERP code for an ERP caller.
        await veicolo.IfHasNotValueDoAsync(async () =>
        {
            if (securityContext.IsErp && !string.IsNullOrEmpty(erpId) && centro != this.CentroNonValorizzato)
            {
                veicolo = await this.veicoloRepository.FindByErpAsync(centro.ForceGetValue(), CodiceEsterno.Parse(erpId));
            }
        });

        return veicolo;
    }

    /// <summary>
    /// An empty input gives Nothing with no notification. Only a value that FromNullable rejects is
    /// reported.
    /// </summary>
    internal Maybe<IntervalloTagliando> ParseIntervalloTagliando(IValidationContext context, int? kmIntervalloTagliando)
    {
        var intervalloTagliando = IntervalloTagliando.FromNullable(kmIntervalloTagliando);

        intervalloTagliando.IfHasNotValueDo(() =>
        {
            if (kmIntervalloTagliando.HasValue)
            {
                this.notificationHandler.KilometriIntervalloTagliandoNonValidi(context.NotificationContext, kmIntervalloTagliando.Value);
            }
        });

        return intervalloTagliando;
    }

    /// <summary>
    /// Null names become empty strings so that AnagraficaGestore always gets non-null text. The
    /// email is parsed only when it is non-empty.
    /// </summary>
    internal Maybe<AnagraficaGestore> CreaAnagraficaGestore(
        IValidationContext context, string? ragioneSociale, string? partitaIva, string? nome,
        string? cognome, string email, string? telefono, string? cellulare)
    {
        ragioneSociale ??= string.Empty;
        nome ??= string.Empty;
        cognome ??= string.Empty;
        Maybe<Email> emailVo = new Nothing<Email>();
        if (!string.IsNullOrEmpty(email))
        {
            emailVo = Email.Parse(email);
        }

        return new AnagraficaGestore(ragioneSociale, nome, cognome, emailVo, telefono.ToMaybe(), cellulare.ToMaybe()).ToMaybe();
    }

    internal Maybe<AnagraficaPersona> CreaVeicoloAngraficaDriver(
        IValidationContext context, string? nome,
        string? cognome, string email, string? telefono)
    {
        nome ??= string.Empty;
        cognome ??= string.Empty;
        Maybe<Email> emailVo = new Nothing<Email>();
        if (!string.IsNullOrEmpty(email))
        {
            emailVo = Email.Parse(email);
        }

        return new AnagraficaPersona(nome, cognome, emailVo, telefono.ToMaybe()).ToMaybe();
    }

    /// <summary>
    /// A missing surname is reported but the value object is still built with an empty surname. The
    /// email is always passed to Email.Parse, even when it is empty.
    /// </summary>
    internal AnagraficaClienteB2C CreaAnagraficaB2C(IValidationContext context, CentroServizi.Contracts.QueryModels.AnagraficaClienteB2C anagrafica)
    {
        if (string.IsNullOrWhiteSpace(anagrafica.Cognome))
        {
            this.notificationHandler.HandleCampoObbligatorio(context.NotificationContext, nameof(anagrafica.Cognome));
        }

        return new AnagraficaClienteB2C(
            anagrafica.Nome.ToMaybe(),
            anagrafica.Cognome ?? string.Empty,
            anagrafica.Cellulare.ToMaybe(),
            anagrafica.Telefono.ToMaybe(),
            Email.Parse(anagrafica.Email),
            anagrafica.Indirizzo.ToMaybe(),
            anagrafica.Cap.ToMaybe(),
            anagrafica.Comune.ToMaybe(),
            anagrafica.Provincia.ToMaybe(),
            anagrafica.Nazione.ToMaybe());
    }

    internal AnagraficaClienteB2B CreaAnagraficaB2B(IValidationContext context, CentroServizi.Contracts.QueryModels.AnagraficaClienteB2B anagrafica)
    {
        if (string.IsNullOrWhiteSpace(anagrafica.RagioneSociale))
        {
            this.notificationHandler.HandleCampoObbligatorio(context.NotificationContext, nameof(anagrafica.RagioneSociale));
        }

        Maybe<ReferenteClienteB2B> referente = new Nothing<ReferenteClienteB2B>();
        if (anagrafica.Referente != null)
        {
            var referenteApi = anagrafica.Referente;
            #pragma warning disable SA1515
            // Changes the incoming contract object in place, so the caller sees Cognome turned
            // into an empty string.
            referenteApi.Cognome ??= string.Empty;
            referente = new ReferenteClienteB2B(
            referenteApi.Nome.ToMaybe(),
            referenteApi.Cognome,
            referenteApi.Ruolo.ToMaybe(),
            Email.Parse(referenteApi.Email),
            referenteApi.Telefono.ToMaybe(),
            referenteApi.Cellulare.ToMaybe()).ToMaybe();
        }

        return new AnagraficaClienteB2B(
            anagrafica.RagioneSociale,
            anagrafica.PartitaIva.ToMaybe(),
            anagrafica.Cellulare.ToMaybe(),
            anagrafica.Telefono.ToMaybe(),
            Email.Parse(anagrafica.Email),
            anagrafica.Indirizzo.ToMaybe(),
            anagrafica.Cap.ToMaybe(),
            anagrafica.Comune.ToMaybe(),
            anagrafica.Provincia.ToMaybe(),
            anagrafica.Nazione.ToMaybe(),
            referente);
    }

    /// <summary>
    /// errorSender takes the first non-null key, so an empty dmcId string is reported even when it
    /// was the CRM code that was actually searched.
    /// </summary>
    internal async Task<Maybe<Veicolo>> FindVeicoloFromContextAsync(IValidationContext context, Maybe<Centro> centro, string? dmcId = null, string? crmId = null, string? erpId = null)
    {
        var veicolo = await this.FindOrDefaultVeicoloFormContextAsync(context, centro, dmcId, crmId, erpId);

        veicolo.IfHasNotValueDo(() =>
        {
            var errorSender = dmcId ?? crmId ?? erpId;

            this.notificationHandler.HandleAccessoVeicoloNonConsentito(context.NotificationContext, errorSender);
        });

        return veicolo;
    }

    internal async Task<Maybe<SchedaDiLavoro>> FindOrDefaultSchedaLavoroAsync(IValidationContext context, Maybe<Centro> centro, string? dmcId = null, string? crmId = null, string? erpId = null, bool includeSoftDelete = false)
    {
        Maybe<SchedaDiLavoro> schedaLavoro = new Nothing<SchedaDiLavoro>();

        if (!string.IsNullOrWhiteSpace(dmcId))
        {
            var id = Identity.Parse(dmcId);
            schedaLavoro = includeSoftDelete ? await this.schedaDiLavoroRepository.FindIncludingSoftDeletedAsync(id) : await this.schedaDiLavoroRepository.FindAsync(id);

            schedaLavoro.IfHasValueDo(sl =>
            {
                centro.IfHasValueDo(cc =>
                {
                    // Job cards are tied to one centre, unlike vehicles and customers, so the
                    // check uses IdCentro rather than IdProprieta.
                    if (sl.IdCentro != cc.Id)
                    {
                        this.notificationHandler.HandleAccessoSchedaLavoroNonConsentito(context.NotificationContext, sl.Id.Value.ToString());
                    }
                });
            });
        }
        else if (!string.IsNullOrWhiteSpace(crmId) && this.securityContext.IsCrm && this.CentroNonValorizzato != centro)
        {
            if (!string.IsNullOrWhiteSpace(erpId))
            {
                schedaLavoro = await this.schedaDiLavoroRepository.FindByErpAsync(centro.ForceGetValue(), CodiceEsterno.Parse(erpId));
            }

            await schedaLavoro.IfHasNotValueDoAsync(async () =>
            {
                schedaLavoro = await this.schedaDiLavoroRepository.FindByCrmAsync(centro.ForceGetValue(), CodiceEsterno.Parse(crmId));
            });
        }

        await schedaLavoro.IfHasNotValueDoAsync(async () =>
        {
            if (!string.IsNullOrWhiteSpace(erpId) && this.securityContext.IsErp && centro != this.CentroNonValorizzato)
            {
                schedaLavoro = await this.schedaDiLavoroRepository.FindByErpAsync(centro.ForceGetValue(), CodiceEsterno.Parse(erpId));
            }
        });

        return schedaLavoro;
    }

    internal async Task<Maybe<SchedaDiLavoro>> FindSchedaLavoroAsync(IValidationContext context, Maybe<Centro> centro, string? dmcId = null, string? crmId = null, string? erpId = null, bool includeSoftDelete = false)
    {
        var schedaLavoro = await this.FindOrDefaultSchedaLavoroAsync(context, centro, dmcId, crmId, erpId, includeSoftDelete);

        schedaLavoro.IfHasNotValueDo(() =>
        {
            var errorSender = dmcId ?? crmId ?? erpId;

            this.notificationHandler.HandleAccessoSchedaLavoroNonConsentito(context.NotificationContext, errorSender);
        });

        return schedaLavoro;
    }

    /// <summary>
    /// Same lookup order as FindOrDefaultSchedaLavoroAsync, but against the API read model, and it
    /// also raises the not-found notification itself. The read model carries the centre id as a raw
    /// value, hence the comparison with c.Id.Value.
    /// </summary>
    internal async Task<Maybe<RiepilogoSchedaDiLavoroApiQueryModel>> FindSchedaLavoroApiAsync(IValidationContext context, Maybe<Centro> centro, string? dmcId = null, string? crmId = null, string? erpId = null, bool includeSoftDelete = false)
    {
        Maybe<RiepilogoSchedaDiLavoroApiQueryModel> schedaLavoro = new Nothing<RiepilogoSchedaDiLavoroApiQueryModel>();

        if (!string.IsNullOrWhiteSpace(dmcId))
        {
            var id = Identity.Parse(dmcId);
            schedaLavoro = await this.schedaDiLavoroApiViewQuery.SchedaDiLavoroAsync(id, includeSoftDelete);

            schedaLavoro.IfHasValueDo(sl =>
            {
                centro.IfHasValueDo(c =>
                {
                    if (sl.IdCentro != c.Id.Value)
                    {
                        this.notificationHandler.HandleAccessoSchedaLavoroNonConsentito(context.NotificationContext, sl.Identificativo.DmcId);
                    }
                });
            });
        }
        else if (!string.IsNullOrWhiteSpace(crmId) && this.securityContext.IsCrm && this.CentroNonValorizzato != centro)
        {
            if (!string.IsNullOrWhiteSpace(erpId))
            {
                schedaLavoro = await this.schedaDiLavoroApiViewQuery.SchedaDiLavoroByErpIdAsync(centro.ForceGetValue(), CodiceEsterno.Parse(erpId));
            }

            await schedaLavoro.IfHasNotValueDoAsync(async () =>
            {
                schedaLavoro = await this.schedaDiLavoroApiViewQuery.SchedaDiLavoroByCrmIdAsync(centro.ForceGetValue(), CodiceEsterno.Parse(crmId));
            });
        }

        await schedaLavoro.IfHasNotValueDoAsync(async () =>
        {
            if (!string.IsNullOrWhiteSpace(erpId) && this.securityContext.IsErp && centro != this.CentroNonValorizzato)
            {
                schedaLavoro = await this.schedaDiLavoroApiViewQuery.SchedaDiLavoroByErpIdAsync(centro.ForceGetValue(), CodiceEsterno.Parse(erpId));
            }
        });

        schedaLavoro.IfHasNotValueDo(() =>
        {
            var errorSender = dmcId ?? crmId ?? erpId;
            this.notificationHandler.HandleAccessoSchedaLavoroNonConsentito(context.NotificationContext, errorSender);
        });

        return schedaLavoro;
    }

    internal async Task<Maybe<SchedaDiLavoro>> SchedaDiLavoroDaIdECentroAsync(IValidationContext context, Identity id, Centro centro)
    {
        var schedaLavoro = await this.schedaDiLavoroRepository.SchedaDiLavoroByIdECentroAsync(id, centro);

        schedaLavoro.IfHasNotValueDo(() => this.notificationHandler.HandleSchedaDiLavoroNonTrovataDaId(context.NotificationContext, id, centro));

        return schedaLavoro;
    }

    internal async Task<Maybe<SchedaDiLavoro>> SchedaDiLavoroDeletedDaIdECentroAsync(IValidationContext context, Identity id, Centro centro)
    {
        var schedaLavoro = await this.schedaDiLavoroRepository.SchedaDiLavoroDeletedByIdECentroAsync(id, centro);

        schedaLavoro.IfHasNotValueDo(() => this.notificationHandler.HandleSchedaDiLavoroNonTrovataDaId(context.NotificationContext, id, centro));

        return schedaLavoro;
    }

    internal void ControlloContestoCrm(IValidationContext context)
    {
        if (!this.securityContext.IsCrm)
        {
            this.notificationHandler.ContestoUtenteNonValido(context.NotificationContext, this.securityContext.CurrentUserUsername);
        }
    }

    internal async Task<Maybe<Cliente>> FindOrDefaultClienteFromContextAsync(
        IValidationContext context, Maybe<Centro> centro, string? dmcId = null, string? crmId = null, string? erpId = null, bool includeSoftDelete = false)
    {
        Maybe<Cliente> cliente = new Nothing<Cliente>();

        if (!string.IsNullOrWhiteSpace(dmcId))
        {
            var id = Identity.Parse(dmcId);
            cliente = includeSoftDelete ? await this.clienteRepository.FindIncludingSoftDeletedAsync(id) : await this.clienteRepository.FindAsync(id);

            cliente.IfHasValueDo(cl =>
            {
                centro.IfHasValueDo(cc =>
                {
                    // Customers are shared across the centres of one Proprieta; on mismatch the
                    // customer is still returned along with the notification.
                    if (cl.IdProprieta != cc.IdProprieta)
                    {
                        this.notificationHandler.HandleAccessoClienteNonConsentito(context.NotificationContext, cl.Id);
                    }
                });
            });
        }
        else if (!string.IsNullOrWhiteSpace(crmId) && this.securityContext.IsCrm && this.CentroNonValorizzato != centro)
        {
            if (!string.IsNullOrWhiteSpace(erpId))
            {
                cliente = await this.clienteRepository.FindByErpAsync(centro.ForceGetValue(), CodiceEsterno.Parse(erpId));
            }

            await cliente.IfHasNotValueDoAsync(async () =>
            {
                cliente = await this.clienteRepository.FindByCrmAsync(centro.ForceGetValue(), CodiceEsterno.Parse(crmId));
            });
        }

        await cliente.IfHasNotValueDoAsync(async () =>
        {
            if (!string.IsNullOrWhiteSpace(erpId) && this.securityContext.IsErp && centro != this.CentroNonValorizzato)
            {
                cliente = await this.clienteRepository.FindByErpAsync(centro.ForceGetValue(), CodiceEsterno.Parse(erpId));
            }
        });

        return cliente;
    }

    internal async Task<Maybe<Cliente>> FindClienteFromContextAsync(
        IValidationContext context, Maybe<Centro> centro, string? dmcId = null, string? crmId = null, string? erpId = null, bool includeSoftDelete = false)
    {
        var cliente = await this.FindOrDefaultClienteFromContextAsync(context, centro, dmcId, crmId, erpId, includeSoftDelete);

        cliente.IfHasNotValueDo(() =>
        {
            var errorSender = dmcId ?? crmId ?? erpId;
            this.notificationHandler.HandleClienteCrmNonTrovato(context.NotificationContext, errorSender);
        });

        return cliente;
    }

    internal async Task<Maybe<Centro>> FindCentroFromContextAsync(IValidationContext context, CodiceCentro codiceCentro)
    {
        var centro = await this.centroRepository.FindByCodiceCentroAsync(codiceCentro).ConfigureAwait(false);
        centro.IfHasNotValueDo(() => this.notificationHandler.HandleCentroNonTrovato(context.NotificationContext, codiceCentro));

        return centro;
    }

    internal async Task<Maybe<MasterCheck>> FindMasterCheckFromContextAsync(IValidationContext context, Identity idSchedaDiLavoro)
    {
        var masterCheck = await this.masterCheckRepository.FindByIdSchedaDiLavoroAsync(idSchedaDiLavoro);
        masterCheck.IfHasNotValueDo(() => this.notificationHandler.HandleMasterCheckNonTrovato(context.NotificationContext, idSchedaDiLavoro));

        return masterCheck;
    }

    internal async Task<Maybe<Proprieta>> ProprietaDaUtenteCorrenteAsync(IValidationContext context)
    {
        // No notification is raised here when the centre is missing; CentroDaUtenteCorrenteAsync
        // has already reported it. The Proprieta notification below then fires as well.
        var proprieta = await (await this.CentroDaUtenteCorrenteAsync(context))
            .BindAsync(async c => await this.proprietaRepository.FindAsync(c.IdProprieta));

        proprieta.IfHasNotValueDo(() => this.notificationHandler.HandleProprietaDellUtenteCorrenteNonTrovata(context.NotificationContext));

        return proprieta;
    }

    internal async Task<Maybe<Centro>> CentroDaUtenteCorrenteAsync(IValidationContext context)
    {
        var codiceCentro = this.securityContext.CurrentUserCodiceCentro ?? string.Empty;

        if (string.IsNullOrWhiteSpace(codiceCentro))
        {
            this.notificationHandler.HandleCentroDellUtenteCorrenteNonSpecificato(context.NotificationContext);
            return new Nothing<Centro>();
        }

        var centro = await this.centroRepository.FindByCodiceCentroAsync(CodiceCentro.Parse(codiceCentro));

        centro.IfHasNotValueDo(() => this.notificationHandler.HandleCentroDellUtenteCorrenteNonTrovato(context.NotificationContext, codiceCentro));

        return centro;
    }

    internal async Task<Maybe<Addetto>> AddettoDaUtenteCorrenteAsync(IValidationContext context)
    {
        // A user with no staff id is looked up as Guid.Empty, and the not-found notification
        // reports that value.
        var idAddetto = this.securityContext.IdAddetto ?? Guid.Empty;

        var addetto = await this.addettoRepository.FindAsync(Identity.From(idAddetto));

        addetto.IfHasNotValueDo(() => this.notificationHandler.HandleAddettoDellUtenteCorrenteNonTrovato(context.NotificationContext, idAddetto));

        return addetto;
    }

    internal async Task<Maybe<Addetto>> AddettoCentroPerIdAsync(IValidationContext context, Identity id, Centro centro)
    {
        var addetto = await this.addettoRepository.AddettoCentroPerIdAsync(id, centro);

        addetto.IfHasNotValueDo(() => this.notificationHandler.HandleAddettoCentroNonTrovatoPerId(context.NotificationContext, id, centro));

        return addetto;
    }

    internal async Task<Maybe<Cliente>> ClienteProprietaPerIdAsync(IValidationContext context, Identity id, Proprieta proprieta)
    {
        var cliente = await this.clienteRepository.ClienteProprietaPerIdAsync(id, proprieta);

        cliente.IfHasNotValueDo(() => this.notificationHandler.HandleClienteProprietaNonTrovatoPerId(context.NotificationContext, id, proprieta));

        return cliente;
    }

    internal async Task<Maybe<Veicolo>> VeicoloProprietaPerIdAsync(IValidationContext context, Identity id, Proprieta proprieta)
    {
        var veicolo = await this.veicoloRepository.VeicoloProprietaPerIdAsync(id, proprieta);

        veicolo.IfHasNotValueDo(() => this.notificationHandler.HandleVeicoloProprietaNonTrovatoPerId(context.NotificationContext, id, proprieta));

        return veicolo;
    }

    /// <summary>
    /// Raises a generic operation-not-allowed notification, whereas ControlloContestoCrm reports
    /// the user name.
    /// </summary>
    internal async Task VerificaUtenteCorrenteApiCrmAsync(IValidationContext context)
    {
        if (!this.securityContext.IsCrm)
        {
            this.notificationHandler.HandleOperazioneNonConsentita(context.NotificationContext);
        }
    }

    internal async Task<Maybe<Ponte>> PonteCentroPerIdAsync(IValidationContext context, Identity id, Centro centro)
    {
        var ponte = await this.ponteRepository.PonteCentroPerIdAsync(id, centro).ConfigureAwait(false);

        ponte.IfHasNotValueDo(() => this.notificationHandler.HandlePonteCentroNonTrovatoPerId(context.NotificationContext, id, centro));

        return ponte;
    }

    internal async Task<Maybe<MasterCheck>> MasterCheckDaIdAsync(IValidationContext context, Identity id)
    {
        var masterCheck = await this.masterCheckRepository.FindAsync(id);

        masterCheck.IfHasNotValueDo(() => this.notificationHandler.HandleMasterCheckNonTrovatoDaId(context.NotificationContext, id));

        return masterCheck;
    }

    internal async Task<Maybe<TemplateMasterCheck>> TemplateMasterCheckDaIdECentroAsync(IValidationContext context, Identity id, Centro centro)
    {
        var templateMasterCheck = await this.templateMasterCheckRepository.TemplateCentroPerIdAsync(id, centro);

        templateMasterCheck.IfHasNotValueDo(() => this.notificationHandler.HandleTemplateMasterCheckCentroNonTrovatoPerId(context.NotificationContext, id, centro));

        return templateMasterCheck;
    }

    internal async Task<Maybe<TemplateMasterCheck>> TemplateMasterCheckDaIdAsync(IValidationContext context, Identity id)
    {
        var templateMasterCheck = await this.templateMasterCheckRepository.FindAsync(id);

        templateMasterCheck.IfHasNotValueDo(() => this.notificationHandler.HandleTemplateMasterCheckNonTrovatoPerId(context.NotificationContext, id));

        return templateMasterCheck;
    }

    internal async Task<IEnumerable<MarcaPneumatico>> TutteMarchePneumaticoAsync(IValidationContext context)
    {
        return await this.marcaPneumaticoRepository.FindAll();
    }

    /// <summary>
    /// Empty ids are left out of the expected count; for example [A, A, Empty] expects one brand.
    /// The notification receives the original list, duplicates included.
    /// </summary>
    internal async Task<IEnumerable<MarcaPneumatico>> MarchePneumaticoAsync(IValidationContext context, IEnumerable<Identity> ids)
    {
        var marchePneumatico = await this.marcaPneumaticoRepository.FindByIds(ids.Distinct());

        if (marchePneumatico.Count() != ids.Distinct().Where(x => x.Value != Guid.Empty).Count())
        {
            this.notificationHandler.HandleNonTutteLeMarchePneumaticoSonoStateTrovate(context.NotificationContext, ids);
        }

        return marchePneumatico;
    }

    internal async Task<Maybe<MarcaPneumatico>> MarcaPneumaticoDaIdAsync(IValidationContext context, Identity id)
    {
        var marcaPneumatico = await this.marcaPneumaticoRepository.FindAsync(id);

        marcaPneumatico.IfHasNotValueDo(() => this.notificationHandler.HandleMarcaPneumaticoNonTrovataDaId(context.NotificationContext, id));

        return marcaPneumatico;
    }

    internal async Task<Maybe<TipoAlimentazione>> TipoAlimentazioneDaIdAsync(IValidationContext context, Identity id)
    {
        var tipoAlimentazione = await this.tipoAlimentazioneRepository.FindAsync(id);

        tipoAlimentazione.IfHasNotValueDo(() => this.notificationHandler.HandleTipoAlimentazioneNonTrovatoDaId(context.NotificationContext, id));

        return tipoAlimentazione;
    }

    /// <summary>
    /// A blank code returns Nothing and, unlike the other lookups, a code that is not found raises
    /// no notification.
    /// </summary>
    internal async Task<Maybe<TipoAlimentazione>> TipoAlimentazioneDaCodiceAsync(IValidationContext context, string codice)
    {
        if (string.IsNullOrWhiteSpace(codice))
        {
            return new Nothing<TipoAlimentazione>();
        }

        return await this.tipoAlimentazioneRepository.FindByCodice(codice);
    }

    internal async Task<Maybe<TemplateMasterCheck>> TemplateMasterCheckPredefinitoAsync(IValidationContext context, Centro centro, Cliente cliente, Maybe<Veicolo> veicolo)
    {
        var templateMasterCheck = await this.templateMasterCheckService.TemplateMasterCheckPredefinitoAsync(centro, cliente, veicolo);
        templateMasterCheck.IfHasNotValueDo(() => this.notificationHandler.HandleTemplateMasterCheckPredefinitoNonTrovato(context.NotificationContext));

        return templateMasterCheck;
    }

    internal async Task<Maybe<ConfigurazioneSistema>> ConfigurazioneSistemaAsync(IValidationContext context)
    {
        var configurazioneSistema = await this.configurazioneSistemaRepository.ConfigurazioneSistemaAsync();

        configurazioneSistema.IfHasNotValueDo(() => this.notificationHandler.HandleConfigurazioneSistemaNonTrovata(context.NotificationContext));

        return configurazioneSistema;
    }

    internal async Task<Maybe<ConfigurazioneCentro>> ConfigurazioneCentroAsync(IValidationContext context, Centro centro)
    {
        var configurazioneCentro = await this.configurazioneCentroRepository.ConfigurazioneCentroAsync(centro);

        configurazioneCentro.IfHasNotValueDo(() => this.notificationHandler.HandleConfigurazioneCentroNonTrovata(context.NotificationContext, centro));

        return configurazioneCentro;
    }

    /// <summary>
    /// Same rule as ValidaDataSchedaTerminata for a single date: today or any later day is
    /// rejected. For example, on 10 March, 9 March passes and 10 March fails.
    /// </summary>
    internal void VerificaDataTermineSchedeTerminate(IValidationContext context, LocalDate data)
    {
        if (data.ToDateTimeUnspecified() >= DateTime.Now.Date)
        {
            this.notificationHandler.HandlDataTermineSchedeTerminate(context.NotificationContext);
        }
    }

    internal async Task<Maybe<Proprieta>> ProprietaPerIdAsync(IValidationContext context, Identity id)
    {
        var proprieta = await this.proprietaRepository.FindAsync(id);
        proprieta.IfHasNotValueDo(() => this.notificationHandler.HandleProprietaNonTrovataPerId(context.NotificationContext, id));

        return proprieta;
    }

    /// <summary>
    /// Unlike the other lookups, this returns the bare value: null after reporting not-found, which
    /// leaves the context invalid, so callers use it only inside IfIsValid.
    /// </summary>
    internal async Task<Proprieta> ProprietaPerCodiceAsync(IValidationContext context, CodiceProprieta codiceProprieta)
    {
        var proprieta = await this.proprietaRepository.FindByCodiceProprietaAsync(codiceProprieta);
        proprieta.IfHasNotValueDo(() => this.notificationHandler.HandleProprietaNonTrovataPerCodice(context.NotificationContext, codiceProprieta));

        return proprieta.Else((Proprieta)null!);
    }

    internal async Task<Maybe<Centro>> CentroPerIdAsync(IValidationContext context, Identity id)
    {
        var centro = await this.centroRepository.FindAsync(id);
        centro.IfHasNotValueDo(() => this.notificationHandler.HandleCentroNonTrovatoPerId(context.NotificationContext, id));

        return centro;
    }

    internal async Task<Maybe<TemplateModelliServizi>> TemplateModelliServiziCentroAsync(IValidationContext context, Centro centro)
    {
        var templateModelliServizi = await this.templateModelliServiziRepository.FindPerCentroAsync(centro);
        templateModelliServizi.IfHasNotValueDo(() => this.notificationHandler.HandleTemplateModelliServiziNonTrovatoPerCentro(context.NotificationContext, centro.CodiceCentro));

        return templateModelliServizi;
    }

    internal async Task<IEnumerable<ModelloServizio>> ModelliServizioCentroPerIdsAsync(IValidationContext context, Centro centro, IEnumerable<Identity> ids)
    {
        var modelliServizio = await this.modelloServizioRepository.ModelliServizioPerCentroAsync(centro, ids);

        // Unlike the tyre brands, Guid.Empty ids are counted here, so an empty id always triggers
        // the notification.
        if (modelliServizio.Count() != ids.Distinct().Count())
        {
            this.notificationHandler.HandleModelliServizioNonTrovatiPerCentro(context.NotificationContext, centro, ids);
        }

        return modelliServizio;
    }

    internal async Task<Maybe<Utente>> UtentePerIdAsync(IValidationContext context, Identity id)
    {
        var utente = await this.utenteRepository.FindAsync(id);

        utente.IfHasNotValueDo(() => this.notificationHandler.HandleUtenteNonTrovatoPerId(context.NotificationContext, id));

        return utente;
    }

    /// <summary>
    /// The check applies only when the system configuration exists and has the flag set. A missing
    /// configuration is reported by ConfigurazioneSistemaAsync and otherwise lets the change
    /// through.
    /// </summary>
    internal async Task ValidaPossibilitaModificareVeicolo(IValidationContext context, Veicolo veicolo)
    {
        await (await this.ConfigurazioneSistemaAsync(context)).IfHasValueDoAsync(async cs =>
        {
            if (cs.ImpedisciModificaDaApiAlleSchedeDiLavoroGiaInLavorazione)
            {
                if (await this.schedaDiLavoroRepository.CiSonoSchedeInLavorazionePerVeicolo(veicolo.Id))
                {
                    this.notificationHandler.HandleOperazioneNonConsentita(context.NotificationContext);
                }
            }
        });
    }

    /// <summary>
    /// Rejects a blank password and a confirmation that differs; the comparison is ordinal and
    /// case-sensitive. Both cases raise the same notification.
    /// </summary>
    internal bool ValidaPassword(IValidationContext context, string password, string confermaPassword)
    {
        if (string.IsNullOrWhiteSpace(password) || password != confermaPassword)
        {
            this.notificationHandler.HandlePasswordNonValidaPercheLeDuePasswordNonSonoUguali(context.NotificationContext);
            return false;
        }

        return true;
    }

    internal Maybe<Email> ValidaEmail(IValidationContext context, string email)
    {
        var emailVo = Email.Parse(email);
        emailVo.IfHasNotValueDo(() => this.notificationHandler.HandleEmailNonValida(context.NotificationContext, email));
        return emailVo;
    }
}
