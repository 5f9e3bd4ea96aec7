/*
 * Creates or updates a work sheet for a service centre from an external command and saves it. The
 * one public method first resolves the centre, customer, vehicle, any existing sheet and the
 * default master-check template through a shared validation context, then checks the supplied keys
 * and the sheet's versions. A failed version check returns the stored sheet at once, with nothing
 * saved. Otherwise, inside the context's validity callback, a missing sheet is built by the
 * factory and state guards are chosen from the system configuration. Each field present in the
 * command is then copied onto the sheet, and the repository saves it along with a notification
 * event type.
 */
using Priberex.DddInfrastructure.Core;

using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Contracts.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.CentroServizi.Domain.Services;
using Priberex.DmcPlus.Infrastructure.Security;
using System.Text.Json;
using Priberex.DmcPlus.Application.Services.ImageService;
using NodaTime;
using Lavoro = Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

public partial class SchedaDiLavoroCommandService : ISchedaDiLavoroCommandService

{
    /// <summary>
    /// Collaborators injected through the constructor; all are readonly, so they stay fixed for the
    /// lifetime of the service.
    /// </summary>
    private readonly DmcApplicationServiceValidator validator;
    private readonly ISchedaDiLavoroRepository schedaDiLavoroRepository;
    private readonly ISchedaDiLavoroFactory schedaDiLavoroFactory;
    private readonly IControlloVersioniService controlloVersioniService;
    private readonly IVeicoloCommandService veicoloCommandService;
    private readonly IMarcaPneumaticoRepository marcaPneumaticoRepository;
    private readonly ILavoroFactory lavoroFactory;
    private readonly ILavoroAggiuntoDaTecnicoFactory lavoroAggiuntoDaTecnicoFactory;
    private readonly ISecurityContext securityContext;
    private readonly IMasterCheckRepository masterCheckRepository;
    private readonly IClienteRepository clienteRepository;
    private readonly IVeicoloRepository veicoloRepository;
    private readonly IImageService imageService;   
    private readonly IAddettoRepository addettoRepository;
    private readonly IPonteRepository ponteRepository;
    private readonly IConfigurazioneSistemaQuery configurazioneSistemaQuery;

    /// <summary>
    /// Parameter order differs from field declaration order, but each assignment is by name, so the
    /// order has no effect on the wiring.
    /// </summary>
    public SchedaDiLavoroCommandService(DmcApplicationServiceValidator validator,
                                        ISchedaDiLavoroRepository schedaDiLavoroRepository,
                                        IAddettoRepository addettoRepository,
                                        IPonteRepository ponteRepository,
                                        ISchedaDiLavoroFactory schedaDiLavoroFactory,
                                        IControlloVersioniService controlloVersioniService,
                                        IVeicoloCommandService veicoloCommandService,
                                        IMarcaPneumaticoRepository marcaPneumaticoRepository,
                                        ILavoroFactory lavoroFactory,
                                        ILavoroAggiuntoDaTecnicoFactory lavoroAggiuntoDaTecnicoFactory,
                                        ISecurityContext securityContext,
                                        IMasterCheckRepository masterCheckRepository,
                                        IClienteRepository clienteRepository,
                                        IVeicoloRepository veicoloRepository,
                                        IImageService imageService,
                                        IConfigurazioneSistemaQuery configurazioneSistemaQuery)
    {
        this.validator = validator;
        this.schedaDiLavoroRepository = schedaDiLavoroRepository;
        this.schedaDiLavoroFactory = schedaDiLavoroFactory;
        this.controlloVersioniService = controlloVersioniService;
        this.veicoloCommandService = veicoloCommandService;
        this.marcaPneumaticoRepository = marcaPneumaticoRepository;
        this.lavoroFactory = lavoroFactory;
        this.lavoroAggiuntoDaTecnicoFactory = lavoroAggiuntoDaTecnicoFactory;
        this.securityContext = securityContext;
        this.masterCheckRepository = masterCheckRepository;
        this.clienteRepository = clienteRepository;
        this.veicoloRepository = veicoloRepository;
        this.imageService = imageService;
        this.addettoRepository = addettoRepository;
        this.ponteRepository = ponteRepository;
        this.configurazioneSistemaQuery = configurazioneSistemaQuery;
    }

    /// <inheritdoc />
    public async Task<RisultatoOperazione> CreaAggiornaSchedaLavoroAsync(CreaModificaSchedaLavoroCommand command)
    {
        // One context gathers the results of every lookup below; the using declaration disposes it
        // on every exit path, including the early version-failure return.
        using var context = this.validator.CreateContext();

        var centro = await this.validator.FindCentroFromContextAsync(context,
            CodiceCentro.Parse(command.CodiceCentro)).ConfigureAwait(false);

        // When command.Cliente is null, the null-conditional operators pass null for all three
        // identifiers, leaving the lookup to decide the outcome.
        var cliente = await this.validator.FindClienteFromContextAsync(context,
            centro,
            command.Cliente?.DmcId,
            command.Cliente?.CrmId,
            command.Cliente?.ErpId,
            false).ConfigureAwait(false);

        var veicolo = await this.validator.FindOrDefaultVeicoloFormContextAsync(context,
            centro,
            command.Veicolo?.DmcId,
            command.Veicolo?.CrmId,
            command.Veicolo?.ErpId,
            false).ConfigureAwait(false);

        var schedaLavoro = await this.validator.FindOrDefaultSchedaLavoroAsync(context,
            centro,
            command.Identificativo.DmcId,
            command.Identificativo.CrmId,
            command.Identificativo.ErpId,
            false).ConfigureAwait(false);

        // The centre and customer optionals are combined and handed to the template lookup
        // together with the vehicle; Unwrap flattens the nested optional, so later code reads the
        // template with a single ForceGetValue.
        var templateMasterCheckPredefinito = (await MaybeExtensions.CombineAsync(centro, cliente,
                async (c, cl) => await this.validator.TemplateMasterCheckPredefinitoAsync(context, c, cl, veicolo))).Unwrap();

        // Key checks are recorded in the context before the version check, so their outcome is
        // decided before the mutation callback runs.
        this.validator.ControlloChiavi(
            context,
            command.Identificativo.DmcId,
            command.Identificativo.CrmId,
            command.Identificativo.ErpId);

        // With a stored sheet, CheckVersione true gives Aggiornamento and false gives
        // ControlloVersioneFallito; with no sheet, Aggiornamento is only provisional and is
        // replaced by Creazione in the creation branch.
        var tipoOperazione = schedaLavoro.Match(s => this.controlloVersioniService.CheckVersione(s,
                command.Identificativo.DmcVersion,
                command.Identificativo.CrmVersion,
                command.Identificativo.ErpVersion) ? OperazioneEffettuata.Aggiornamento :
                OperazioneEffettuata.ControlloVersioneFallito,
            () => OperazioneEffettuata.Aggiornamento);

        // This return happens before the configuration read and the validity callback, so a stale
        // version leaves the stored sheet untouched.
        if (tipoOperazione == OperazioneEffettuata.ControlloVersioneFallito)
        {
            schedaLavoro.ForceGetValue();
            return new RisultatoOperazione(schedaLavoro.ForceGetValue(), tipoOperazione);
        }

        // The configuration is loaded outside the callback and only unwrapped inside it, where its
        // flag selects the guarded states.
        var configurazioneSistema = await this.validator.ConfigurazioneSistemaAsync(context);

        // Everything that changes or saves the sheet runs inside this callback, which is passed to
        // IfIsValidAsync on the context that gathered the lookups.
        return await context.IfIsValidAsync(async () =>
        {
            var centroInUso = centro.ForceGetValue();

            var _ = centroInUso.IdProprieta;

            // Creation path: it needs both the customer and the template to hold values, because
            // each is unwrapped for the factory call.
            await schedaLavoro.IfHasNotValueDoAsync(async () =>
            {
            	tipoOperazione = OperazioneEffettuata.Creazione;

                var nuovaScheda = await this.schedaDiLavoroFactory.CreaAsync(
                    centroInUso,
                    cliente.ForceGetValue(),
                    templateMasterCheckPredefinito.ForceGetValue(),
                    this.securityContext.IsErp);

                // Reassigning the captured variable lets the code after this block, including the
                // final result, see the newly created sheet.
                schedaLavoro = nuovaScheda.ToMaybe();
            });

            var scheda = schedaLavoro.ForceGetValue();

            // With the flag set, five states are rejected; without it, only InConsegna and
            // Terminata are. For example, a sheet in InSvolgimento is refused only when the flag
            // is true.
            if (configurazioneSistema.ForceGetValue().ImpedisciModificaDaApiAlleSchedeDiLavoroGiaInLavorazione)
            {
                scheda.CheckStatiSchedaNonValidi(new[]
                {
                    StatoSchedaDiLavoro.DaFare,
                    StatoSchedaDiLavoro.InSvolgimento,
                    StatoSchedaDiLavoro.LavoriAddizionali,
                    StatoSchedaDiLavoro.InConsegna,
                    StatoSchedaDiLavoro.Terminata
                });
            }
            else
            {
                scheda.CheckStatiSchedaNonValidi(new[]
                {
                    StatoSchedaDiLavoro.InConsegna,
                    StatoSchedaDiLavoro.Terminata
                });
            }

            // The vehicle is set only when one was found, so a command without a vehicle does not
            // change the sheet's current one.
            veicolo.IfHasValueDo(v => scheda.ImpostaVeicolo(v, cliente.ForceGetValue()));

            // Blank identifiers are skipped rather than applied, so this command never clears an
            // existing CRM or ERP code.
            if (!string.IsNullOrWhiteSpace(command.Identificativo.CrmId))
            {
                scheda.SetCodiceCrm(CodiceEsterno.Parse(command.Identificativo.CrmId));
            }

            if (!string.IsNullOrWhiteSpace(command.Identificativo.ErpId))
            {
                scheda.SetCodiceErp(CodiceEsterno.Parse(command.Identificativo.ErpId));
            }

            // Blank notes are ignored in the same way, so stored notes cannot be emptied through
            // this path.
            if (!string.IsNullOrWhiteSpace(command.NoteInterne))
            {
                scheda.AggiornaNoteInterne(Note.ParseFromNullable(command.NoteInterne));
            }

            if (!string.IsNullOrWhiteSpace(command.NoteCliente))
            {
                scheda.AggiornaNoteCliente(Note.ParseFromNullable(command.NoteCliente));
            }

            if (command.Appuntamento is not null)
            {
                // The new appointment is merged into any existing one while keeping the assigned
                // employee; if the sheet has none, the new appointment is used as it is.
                var nuovoAppuntamento = await CreaAppuntamento(centroInUso, command.Appuntamento);

                nuovoAppuntamento = scheda.Appuntamento
                .Match(x => x.UnisciPreservandoAddettoAssegnato(nuovoAppuntamento), nuovoAppuntamento);

                scheda.AggiornaAppuntamento(nuovoAppuntamento);
            }

            // Mileage is updated only when the command supplies it.
            if (command.Km.HasValue)
            {
                scheda.SetKilometriAttuali(Kilometri.From(command.Km.Value));
            }

            if (!string.IsNullOrWhiteSpace(command.NumeroChiave))
            {
                scheda.ImpostaNumeroChiave(command.NumeroChiave);
            }

            // Only the year and month are kept; the day and any time part of the supplied date are
            // dropped.
            if (command.DataProssimaRevisione.HasValue)
            {
                scheda.SetDataProssimaRevisione(new YearMonth(command.DataProssimaRevisione.Value.Year,
                    command.DataProssimaRevisione.Value.Month));
            }

            // The CRM and ERP versions are passed as optional values, so the sheet can record
            // which external versions this update came from.
            scheda.AggiornaVersioning(command.Identificativo.CrmVersion.ToMaybe(),
                command.Identificativo.ErpVersion.ToMaybe());

            // The ERP and CRM flags are tested independently, so if both are set the sheet is
            // marked as changed by both sources.
            if (this.securityContext.IsErp)
            {
                scheda.VariataDaErp();
            }

            if (this.securityContext.IsCrm)
            {
                scheda.VariataDaCrm();
            }

            // The array names the event type to pass to the repository along with the saved sheet.
            await this.schedaDiLavoroRepository.SaveAsync(
                              scheda, new[] { typeof(SchedaDiLavoroNotificaHostEvent) })
                          .ConfigureAwait(false);

            // The result carries the saved sheet and either Creazione or Aggiornamento, depending
            // on whether the sheet was created in this call.
            return new RisultatoOperazione(schedaLavoro.ForceGetValue(), tipoOperazione);
        }).ConfigureAwait(false);
    }
}
