/*
 * Handles the write commands for vehicle aggregates. Each public method opens a validation context
 * from the validator, resolves the centre, customer, vehicle and reference data through it, and
 * applies changes and saves only when that context is still valid. The first three methods work
 * from a centre code plus DMC, CRM and ERP keys sent by external systems, and return a
 * RisultatoOperazione. The rest take the property and centre from the current user and address
 * vehicles and customers by internal id. When an update changes the fuel type, work sheets in
 * inserted state for the vehicle are given the default master check template, which is looked up
 * in a second context.
 */
namespace Priberex.DmcPlus.Application.Services.CommandServices
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Priberex.DddInfrastructure.Core;
    using Priberex.DddInfrastructure.Validation;
    using Priberex.DmcPlus.Application.Services.Commands;
    using Priberex.DmcPlus.CentroServizi.Contracts.Events;
    using Priberex.DmcPlus.CentroServizi.Domain.Factories;
    using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
    using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
    using Priberex.DmcPlus.CentroServizi.Domain.Queries;
    using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
    using Priberex.DmcPlus.CentroServizi.Domain.Services;
    using Priberex.DmcPlus.Infrastructure.Security;

    public class VeicoloCommandService : IVeicoloCommandService
    {
        /// <summary>
        /// Every lookup, parse and check in this class goes through the validator with a context.
        /// The methods decide whether to write by looking at that context's validity, not by
        /// inspecting individual results.
        /// </summary>
        private readonly DmcApplicationServiceValidator validator;
        private readonly IVeicoloRepository veicoloRepository;
        private readonly ISchedaDiLavoroRepository schedaDiLavoroRepository;
        private readonly IVeicoloFactory veicoloFactory;
        /// <summary>
        /// Used only by CreaAggiornaVeicoloAsync. It compares the incoming DMC, CRM and ERP
        /// versions against a vehicle that already exists.
        /// </summary>
        private readonly IControlloVersioniService controlloVersioniService;
        private readonly IVeicoloQuery veicoloQuery;
        /// <summary>
        /// Maps an ERP fuel code to its DMC value, scoped by the centre's ERP name. It is only
        /// consulted when the caller is an ERP.
        /// </summary>
        private readonly ITranscodificaErpQuery transcodificaErpQuery;
        /// <summary>
        /// Its IsErp flag decides two things in CreaAggiornaVeicoloAsync: whether the fuel code is
        /// transcoded, and whether the vehicle is marked as changed by the ERP.
        /// </summary>
        private readonly ISecurityContext securityContext;

        public VeicoloCommandService(
            DmcApplicationServiceValidator validator,
            IVeicoloRepository veicoloRepository,
            ISchedaDiLavoroRepository schedaDiLavoroRepository,
            IVeicoloFactory veicoloFactory,
            IControlloVersioniService controlloVersioniService,
            IVeicoloQuery veicoloQuery,
            ITranscodificaErpQuery transcodificaErpQuery,
            ISecurityContext securityContext)
        {
            this.validator = validator;
            this.veicoloRepository = veicoloRepository;
            this.schedaDiLavoroRepository = schedaDiLavoroRepository;
            this.veicoloFactory = veicoloFactory;
            this.controlloVersioniService = controlloVersioniService;
            this.veicoloQuery = veicoloQuery;
            this.securityContext = securityContext;
            this.transcodificaErpQuery = transcodificaErpQuery;
        }

        /// <summary>
        /// Creates or updates a vehicle from an external system. The vehicle is looked up by its
        /// keys first, then by plate, and a new one is created only when both lookups miss. A
        /// version mismatch on a vehicle found by key returns at once, with no changes and no save.
        /// Otherwise the vehicle's details are applied and it is saved together with a host
        /// notification event. The result is Creazione or Aggiornamento.
        /// </summary>
        public async Task<RisultatoOperazione> CreaAggiornaVeicoloAsync(
            CreaModificaVeicoloCommand command)
        {
            // The context lives until the method returns, so every validation below, including
            // those inside lambdas, records into the same context.
            using var context = this.validator.CreateContext();

            var centro = await this.validator.FindCentroFromContextAsync(
                context,
                CodiceCentro.Parse(command.CodiceCentro));

            // With includeSoftDelete false, a soft-deleted customer is not matched. The resulting
            // Maybe is only forced later, inside blocks that run on a valid context.
            var cliente = await this.validator.FindClienteFromContextAsync(
                context,
                centro,
                command.Cliente?.DmcId,
                command.Cliente?.CrmId,
                command.Cliente?.ErpId,
                includeSoftDelete: false);

            // The return value is ignored, so the outcome of the key check reaches the caller only
            // through the context's validity.
            this.validator.ControlloChiavi(context, command.Identificativo.DmcId, command.Identificativo.CrmId, command.Identificativo.ErpId);
            // The OrDefault lookup makes "not found" a normal outcome: the vehicle comes back as
            // an empty Maybe and the method goes on to try the plate and then creation.
            var veicolo = await this.validator.FindOrDefaultVeicoloFormContextAsync(
                context,
                centro,
                command.Identificativo.DmcId,
                command.Identificativo.CrmId,
                command.Identificativo.ErpId,
                includeSoftDelete: false);

            var tipoOperazione = veicolo.Match(
                s => this.controlloVersioniService.CheckVersione(s, command.Identificativo.DmcVersion, command.Identificativo.CrmVersion, command.Identificativo.ErpVersion)
                    ? OperazioneEffettuata.Aggiornamento : OperazioneEffettuata.ControlloVersioneFallito,
                () => OperazioneEffettuata.Aggiornamento);

            // ControlloVersioneFallito can only come from the found-vehicle branch above, so
            // ForceGetValue has a value here. The early return comes before plate validation, so a
            // stale command changes and saves nothing.
            if (tipoOperazione == OperazioneEffettuata.ControlloVersioneFallito)
            {
                return new RisultatoOperazione(
                    veicolo.ForceGetValue(),
                    tipoOperazione);
            }

            // The validated plate is used three times below: as the fallback lookup key, as the
            // new plate on update, and as the plate of a newly created vehicle.
            var targa = await this.validator.ValidaTarga(context, command.Targa);

            // Only when none of the keys matched is the plate searched within the same centre. A
            // command with unknown keys but a known plate therefore updates that vehicle instead
            // of creating a second one.
            await veicolo.IfHasNotValueDoAsync(async () =>
            {
                veicolo = await this.validator.FindByOrdDefaultVeicoloByTarga(
                    context,
                    centro,
                    targa);
            });

            // Both an unparsable code and the TrasportoLeggero type end up as Auto. The type is
            // only used when the factory creates a vehicle; the update branch does not pass it, so
            // an existing vehicle keeps its current type.
            if (!TipoVeicolo.TryParseCodice(command.TipoVeicolo, out var tipoVeicolo) ||
                tipoVeicolo.Else(TipoVeicolo.Auto) == TipoVeicolo.TrasportoLeggero)
            {
                tipoVeicolo = TipoVeicolo.Auto.ToMaybe();
            }

            // The first branch runs when a vehicle was found by identifier or plate. The second
            // branch runs when neither lookup matched, and only then does the factory create a new
            // vehicle. Neither runs once the context is invalid (no centre, customer or plate).
            await context.IfIsValidAsync(() => veicolo.DoAsync(async v =>
            {
                tipoOperazione = OperazioneEffettuata.Aggiornamento;
                await this.validator.ValidaPossibilitaModificareVeicolo(context, v);
                v.AggiornaVeicolo(targa, cliente.ForceGetValue());
            }, async () =>
            {
                tipoOperazione = OperazioneEffettuata.Creazione;
                // Reassigning veicolo makes the detail updates and the final save below apply to
                // the newly created aggregate.
                veicolo = (await this.veicoloFactory.Crea(
                    centro.ForceGetValue(),
                    cliente.ForceGetValue(),
                    tipoVeicolo.ForceGetValue(),
                    targa)).ToMaybe();
            }));

            // A local copy, because for ERP callers the code may be replaced by its DMC equivalent
            // before it is parsed.
            var alimentazione = command.Alimentazione;
            if (this.securityContext.IsErp && !string.IsNullOrWhiteSpace(alimentazione))
            {
                // An empty string is used when the centre or its ERP name is missing.
                // Else(alimentazione) keeps the code as received when the transcoding finds no
                // mapping.
                var codiceErpCentro = centro.Match(x => x.NomeErp.Else(string.Empty), () => string.Empty);
                alimentazione = (await this.transcodificaErpQuery.ValoreDmc<TipoAlimentazione>(codiceErpCentro, alimentazione)).Else(alimentazione);
            }

            var tipoAlimentazione = await this.validator.TipoAlimentazioneDaCodiceAsync(context, alimentazione);
            // Set inside the detail block and read only after the vehicle has been saved, to
            // decide whether work sheets need a new template.
            var tipoAlimentazioneModificato = false;

            // Runs whenever a vehicle is present, even if the context has become invalid. In that
            // case the changes stay in memory and are never saved.
            veicolo.IfHasValueDo(vv =>
            {
                // A null driver leaves the current driver untouched. The driver is also left as is
                // when the validator returns no value, since AggiornaDriver is only reached on a
                // value.
                if (command.Driver != null)
                {
                    this.validator.CreaVeicoloAngraficaDriver(context, command.Driver.Nome, command.Driver.Cognome, command.Driver.Email, command.Driver.Telefono)
                        .IfHasValueDo(d => vv.AggiornaDriver(d));
                }

                // Same rule for the manager: nothing is replaced unless the command carries one
                // and the validator builds a value from it.
                if (command.Gestore != null)
                {
                    var gestore = command.Gestore;
                    this.validator.CreaAnagraficaGestore(context, gestore.RagioneSociale, gestore.PartitaIva, gestore.Nome, gestore.Cognome, gestore.Email, gestore.Telefono, gestore.Cellulare)
                        .IfHasValueDo(gg => vv.AggiornaGestore(gg));
                }

                // Nullable numbers from the command become Maybes, with Nothing standing for "not
                // sent".
                var kmPercorrenzaAnnui = command.KmPercorrenzaAnnui.HasValue ? Kilometri.From(command.KmPercorrenzaAnnui!.Value).ToMaybe() : new Nothing<Kilometri>();
                var km = command.Km.HasValue ? Kilometri.From(command.Km!.Value).ToMaybe() : new Nothing<Kilometri>();
                var intervalloTagliando = this.validator.ParseIntervalloTagliando(context, command.KmIntervalloTagliando);
                // Both dates are reduced to a NodaTime YearMonth, so the day and any time of day
                // are dropped.
                var dataImmatricolazione = command.DataImmatricolazione.HasValue ? new NodaTime.YearMonth(command.DataImmatricolazione!.Value.Year, command.DataImmatricolazione!.Value.Month).ToMaybe<NodaTime.YearMonth>() : new Nothing<NodaTime.YearMonth>();
                var dataProssimaRevisione = command.DataProssimaRevisione.HasValue ? new NodaTime.YearMonth(command.DataProssimaRevisione!.Value.Year, command.DataProssimaRevisione!.Value.Month).ToMaybe<NodaTime.YearMonth>() : new Nothing<NodaTime.YearMonth>();
                // This must be computed before the update overwrites Informazioni. A missing value
                // on either side counts as Identity.Empty. So none-to-none is unchanged, while
                // none-to-a-type or a-type-to-none counts as a change.
                tipoAlimentazioneModificato = vv.Informazioni.Bind(x => x.IdTipoAlimentazione).Else(Identity.Empty) !=
                    tipoAlimentazione.Select(x => x.Id).Else(Identity.Empty);

                // The last four arguments are always Nothing, because this endpoint never sends
                // the two boolean flags, the anti-theft bolt position or the tyre and brake wear
                // level.
                vv.AggiornaInformazioniSenzaReimpostareValoriVuoti(
                    tipoAlimentazione,
                    command.Alimentazione.ToMaybe(),
                    command.Marca.ToMaybe(),
                    command.Modello.ToMaybe(),
                    command.Motorizzazione.ToMaybe(),
                    command.NumeroTelaio.ToMaybe(),
                    command.Cilindrata.ToMaybe(),
                    dataProssimaRevisione,
                    km,
                    dataImmatricolazione,
                    kmPercorrenzaAnnui,
                    intervalloTagliando,
                    new Nothing<bool>(),
                    new Nothing<bool>(),
                    new Nothing<PosizioneBulloneAntifurto>(),
                    new Nothing<LivelloConsumoPneumaticiFreni>());

                // External codes are overwritten only when the command carries a non-blank value.
                // A blank CRM or ERP id keeps the code already stored.
                if (!string.IsNullOrWhiteSpace(command.Identificativo.CrmId))
                {
                    vv.SetCodiceCrm(CodiceEsterno.Parse(command.Identificativo.CrmId));
                }

                if (!string.IsNullOrWhiteSpace(command.Identificativo.ErpId))
                {
                    vv.SetCodiceErp(CodiceEsterno.Parse(command.Identificativo.ErpId));
                }

                vv.AggiornaVersioning(command.Identificativo.CrmVersion.ToMaybe(), command.Identificativo.ErpVersion.ToMaybe());
                if (this.securityContext.IsErp)
                {
                    vv.VariatoDaErp();
                }
            });

            // Persistence and template reassignment happen only if every lookup and check above
            // left the context valid.
            return await context.IfIsValidAsync(
                async () =>
                {
                    var vv = veicolo.ForceGetValue();
                    // This is the only save in the class that passes an event type, here
                    // VeicoloNotificaHostEvent.
                    await this.veicoloRepository.SaveAsync(vv, new[] { typeof(VeicoloNotificaHostEvent) }).ConfigureAwait(false);

                    if (tipoAlimentazioneModificato)
                    {
                        // A separate context for the template lookup. A lookup that invalidates it
                        // skips the work sheets without affecting the main context, and the
                        // vehicle has already been saved at this point.
                        using var templateMasterCheckContext = this.validator.CreateContext();
                        // The lookup runs only when both centre and customer have values. Unwrap
                        // flattens the nested Maybe that CombineAsync returns around the lookup
                        // result.
                        var templateMasterCheckPredefinito = (await centro.CombineAsync(cliente, async (c, cl) => await this.validator.TemplateMasterCheckPredefinitoAsync(templateMasterCheckContext, c, cl, veicolo)))
                            .Unwrap();

                        await templateMasterCheckContext.IfIsValidAsync(async () =>
                        {
                            // Only work sheets in inserted state for this vehicle are reassigned.
                            // Each one is saved individually inside the loop.
                            foreach (var schedaDiLavoro in await this.schedaDiLavoroRepository.FindSchedeInStatoInseritaPerIdVeicolo(vv.Id))
                            {
                                schedaDiLavoro.AssegnaTemplateMasterCheck(templateMasterCheckPredefinito.ForceGetValue());
                                await this.schedaDiLavoroRepository.SaveAsync(schedaDiLavoro);
                            }
                        });
                    }

                    // Reports Creazione or Aggiornamento, depending on which branch of the
                    // valid-context block ran.
                    return new RisultatoOperazione(
                        vv,
                        tipoOperazione);
                }).ConfigureAwait(false);
        }

        /// <summary>
        /// Soft-deletes a vehicle identified by centre code and any of its three keys. There is no
        /// version check, and a missing vehicle invalidates the context instead of returning early.
        /// </summary>
        public async Task<RisultatoOperazione> CancellaVeicoloAsync(
            EliminaVeicoloCommand command)
        {
            using var context = this.validator.CreateContext();

            var centro = await this.validator.FindCentroFromContextAsync(
                context,
                CodiceCentro.Parse(command.CodiceCentro));

            // Unlike the OrDefault lookup used for upserts, this lookup treats a missing vehicle
            // as a validation failure, so the block below never runs for an unknown vehicle.
            var veicolo = await this.validator.FindVeicoloFromContextAsync(
                context,
                centro,
                command.Identificativo.DmcId,
                command.Identificativo.CrmId,
                command.Identificativo.ErpId);

            return await context.IfIsValidAsync(
                async () =>
                {
                    var vc = veicolo.ForceGetValue();
                    await this.veicoloRepository.SoftDeleteAsync(vc);
                    return new RisultatoOperazione(
                        vc,
                        OperazioneEffettuata.Cancellazione);
                });
        }

        /// <summary>
        /// Aggregates CRM codes into a vehicle that is found by its CRM key alone. The call passes
        /// null for the DMC and ERP key positions.
        /// </summary>
        public async Task<RisultatoOperazione> AggregaVeicoloAsync(
            AggregazioneVeicoloCommand command)
        {
            using var context = this.validator.CreateContext();

            // The caller-context check records into the same context, so a call that fails it
            // never reaches the save, whatever the lookups find.
            this.validator.ControlloContestoCrm(context);

            var centro = await this.validator.FindCentroFromContextAsync(
                context,
                CodiceCentro.Parse(command.CodiceCentro));

            var veicolo = await this.validator.FindVeicoloFromContextAsync(
                context,
                centro,
                null,
                command.Veicolo,
                null).ConfigureAwait(false);

            return await context.IfIsValidAsync(
                async () =>
                {
                    var vv = veicolo.ForceGetValue();

                    // Each CRM id is parsed with CodiceEsterno.Parse, and the whole sequence is
                    // handed to Aggrega. An empty list passes an empty sequence.
                    vv.Aggrega(command.CrmIds.Select(x => CodiceEsterno.Parse(x)));
                    await this.veicoloRepository.SaveAsync(vv);

                    return new RisultatoOperazione(
                        vv,
                        OperazioneEffettuata.Aggiornamento);
                }).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates a vehicle for the current user's property and centre, with no duplicate check.
        /// It returns the new vehicle's id as a Guid.
        /// </summary>
        public async Task<Guid> CreaVeicoloAsync(
            CreaVeicoloCommand command)
        {
            using var context = this.validator.CreateContext();

            var proprieta = await this.validator.ProprietaDaUtenteCorrenteAsync(context);

            var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);

            // BindAsync skips the customer lookup when the user has no property, leaving cliente
            // empty. The customer must belong to that property.
            var cliente = await proprieta.BindAsync(
                async p => await this.validator.ClienteProprietaPerIdAsync(context, Identity.From(command.IdCliente), p));

            // Here only an unparsable code falls back to Auto. TrasportoLeggero is accepted,
            // unlike in CreaAggiornaVeicoloAsync.
            if (!TipoVeicolo.TryParseCodice(command.Tipo, out var tipoVeicolo))
            {
                tipoVeicolo = TipoVeicolo.Auto.ToMaybe();
            }

            // The plate is parsed directly rather than through the validator's ValidaTarga, so its
            // outcome is not recorded in the context.
            var targa = Targa.Parse(command.Targa);

            // A null or empty Guid means no fuel type, and the lookup is skipped entirely.
            var tipoAlimentazione = command.IdTipoAlimentazione != null && command.IdTipoAlimentazione != Guid.Empty ?
                await this.validator.TipoAlimentazioneDaIdAsync(context, Identity.From(command.IdTipoAlimentazione.Value)) :
                new Nothing<TipoAlimentazione>();

            return await context.IfIsValidAsync(
                async () =>
                {
                    var veicolo = await this.veicoloFactory.Crea(
                        centro.ForceGetValue(),
                        cliente.ForceGetValue(),
                        tipoVeicolo.ForceGetValue(),
                        targa);

                    // The manager is set only when company name, first name and surname are all
                    // present. A missing email becomes Nothing, but a missing phone or mobile
                    // becomes an empty string wrapped as a present value.
                    if (command.GestoreRagioneSociale != null && command.GestoreNome != null && command.GestoreCognome != null)
                    {
                        veicolo.AggiornaGestore(new AnagraficaGestore(
                            command.GestoreRagioneSociale, command.GestoreNome, command.GestoreCognome,
                            command.GestoreEmail != null ? new Email(command.GestoreEmail).ToMaybe() : new Nothing<Email>(),
                            command.GestoreTelefono != null ? command.GestoreTelefono.ToMaybe() : string.Empty.ToMaybe(),
                            command.GestoreCellulare != null ? command.GestoreCellulare.ToMaybe() : string.Empty.ToMaybe()));
                    }

                    // The driver needs both first name and surname. A missing email becomes
                    // Nothing, and a missing phone becomes an empty string value.
                    if (command.DriverNome != null && command.DriverCognome != null)
                    {
                        veicolo.AggiornaDriver(new AnagraficaPersona(
                            command.DriverNome, command.DriverCognome,
                            command.DriverEmail != null ? new Email(command.DriverEmail).ToMaybe() : new Nothing<Email>(),
                            command.DriverTelefono != null ? command.DriverTelefono.ToMaybe() : string.Empty.ToMaybe()));
                    }

                    var kilometriPercorrenzaAnnui = command.KilometriPercorrenzaAnnui.HasValue ? Kilometri.From(command.KilometriPercorrenzaAnnui!.Value).ToMaybe() : new Nothing<Kilometri>();
                    var kilometriAttuali = command.KilometriAttuali.HasValue ? Kilometri.From(command.KilometriAttuali!.Value).ToMaybe() : new Nothing<Kilometri>();

                    var intervalloTagliando = IntervalloTagliando.FromNullable(command.IntervalloTagliando);

                    // Unlike the upsert path, this overload also takes the two boolean flags, the
                    // anti-theft bolt position and the wear level, each parsed from the command.
                    veicolo.AggiornaInformazioni(
                        tipoAlimentazione,
                        command.Marca.ToMaybe(),
                        command.Modello.ToMaybe(),
                        command.Motorizzazione.ToMaybe(),
                        command.NumeroTelaio.ToMaybe(),
                        command.Cilindrata.ToMaybe(),
                        command.DataProssimaRevisione.ToMaybe<NodaTime.YearMonth>(),
                        kilometriAttuali,
                        command.DataImmatricolazione.ToMaybe<NodaTime.YearMonth>(),
                        kilometriPercorrenzaAnnui,
                        intervalloTagliando,
                        command.RichiamiPerLeInversioni.ToMaybe(),
                        command.ValvoleElettronicheTpms.ToMaybe(),
                        PosizioneBulloneAntifurto.ParseCodice(command.BulloneAntifurto).ToMaybe(),
                        LivelloConsumoPneumaticiFreni.ParseCodice(command.ConsumoPneumaticiFreni).ToMaybe());

                    await this.veicoloRepository.SaveAsync(veicolo);

                    return veicolo.Id.Value;
                });
        }

        /// <summary>
        /// Same flow as CreaVeicoloAsync, except that the factory is first asked whether creation
        /// is allowed. A refusal returns Ko without building or saving anything.
        /// </summary>
        public async Task<RisultatoCreazioneVeicolo> CreaVeicoloConControlloDuplicazioneAsync(
            CreaVeicoloCommand command)
        {
            using var context = this.validator.CreateContext();

            var proprieta = await this.validator.ProprietaDaUtenteCorrenteAsync(context);

            var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);

            var cliente = await proprieta.BindAsync(
                async p => await this.validator.ClienteProprietaPerIdAsync(context, Identity.From(command.IdCliente), p));

            if (!TipoVeicolo.TryParseCodice(command.Tipo, out var tipoVeicolo))
            {
                tipoVeicolo = TipoVeicolo.Auto.ToMaybe();
            }

            var targa = Targa.Parse(command.Targa);

            var tipoAlimentazione = command.IdTipoAlimentazione != null && command.IdTipoAlimentazione != Guid.Empty ?
                await this.validator.TipoAlimentazioneDaIdAsync(context, Identity.From(command.IdTipoAlimentazione.Value)) :
                new Nothing<TipoAlimentazione>();

            return await context.IfIsValidAsync(
                async () =>
                {
                    // PuoCreare receives the same centre, customer, type and plate that Crea gets
                    // below, so the check and the creation judge the same input.
                    var (puoCreare, veicoloId) = await this.veicoloFactory.PuoCreare(
                        centro.ForceGetValue(),
                        cliente.ForceGetValue(),
                        tipoVeicolo.ForceGetValue(),
                        targa);

                    if (!puoCreare)
                    {
                        // Ko carries the id returned by PuoCreare next to the refusal.
                        return RisultatoCreazioneVeicolo.Ko(veicoloId.Value);
                    }

                    var veicolo = await this.veicoloFactory.Crea(
                        centro.ForceGetValue(),
                        cliente.ForceGetValue(),
                        tipoVeicolo.ForceGetValue(),
                        targa);

                    if (command.GestoreRagioneSociale != null && command.GestoreNome != null && command.GestoreCognome != null)
                    {
                        veicolo.AggiornaGestore(new AnagraficaGestore(
                            command.GestoreRagioneSociale, command.GestoreNome, command.GestoreCognome,
                            command.GestoreEmail != null ? new Email(command.GestoreEmail).ToMaybe() : new Nothing<Email>(),
                            command.GestoreTelefono != null ? command.GestoreTelefono.ToMaybe() : string.Empty.ToMaybe(),
                            command.GestoreCellulare != null ? command.GestoreCellulare.ToMaybe() : string.Empty.ToMaybe()));
                    }

                    if (command.DriverNome != null && command.DriverCognome != null)
                    {
                        veicolo.AggiornaDriver(new AnagraficaPersona(
                            command.DriverNome, command.DriverCognome,
                            command.DriverEmail != null ? new Email(command.DriverEmail).ToMaybe() : new Nothing<Email>(),
                            command.DriverTelefono != null ? command.DriverTelefono.ToMaybe() : string.Empty.ToMaybe()));
                    }

                    var kilometriPercorrenzaAnnui = command.KilometriPercorrenzaAnnui.HasValue ? Kilometri.From(command.KilometriPercorrenzaAnnui!.Value).ToMaybe() : new Nothing<Kilometri>();
                    var kilometriAttuali = command.KilometriAttuali.HasValue ? Kilometri.From(command.KilometriAttuali!.Value).ToMaybe() : new Nothing<Kilometri>();

                    var intervalloTagliando = IntervalloTagliando.FromNullable(command.IntervalloTagliando);

                    veicolo.AggiornaInformazioni(
                        tipoAlimentazione,
                        command.Marca.ToMaybe(),
                        command.Modello.ToMaybe(),
                        command.Motorizzazione.ToMaybe(),
                        command.NumeroTelaio.ToMaybe(),
                        command.Cilindrata.ToMaybe(),
                        command.DataProssimaRevisione.ToMaybe<NodaTime.YearMonth>(),
                        kilometriAttuali,
                        command.DataImmatricolazione.ToMaybe<NodaTime.YearMonth>(),
                        kilometriPercorrenzaAnnui,
                        intervalloTagliando,
                        command.RichiamiPerLeInversioni.ToMaybe(),
                        command.ValvoleElettronicheTpms.ToMaybe(),
                        PosizioneBulloneAntifurto.ParseCodice(command.BulloneAntifurto).ToMaybe(),
                        LivelloConsumoPneumaticiFreni.ParseCodice(command.ConsumoPneumaticiFreni).ToMaybe());

                    await this.veicoloRepository.SaveAsync(veicolo);

                    return RisultatoCreazioneVeicolo.Ok(veicolo.Id.Value);
                });
        }

        /// <summary>
        /// Updates a vehicle of the current user's property by internal id: type, plate, customer,
        /// manager, driver and information, followed by the template reassignment on a fuel change.
        /// It returns nothing.
        /// </summary>
        public async Task ModificaVeicoloAsync(
            ModificaVeicoloCommand command)
        {
            using var context = this.validator.CreateContext();

            var proprieta = await this.validator.ProprietaDaUtenteCorrenteAsync(context);

            var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);

            // The vehicle and the customer are both looked up within the user's property. Without
            // a property both stay empty and the context decides whether anything runs.
            var veicolo = await proprieta.BindAsync(
                async p => await this.validator.VeicoloProprietaPerIdAsync(context, Identity.From(command.Id), p));

            var cliente = await proprieta.BindAsync(
                async p => await this.validator.ClienteProprietaPerIdAsync(context, Identity.From(command.IdCliente), p));

            if (!TipoVeicolo.TryParseCodice(command.Tipo, out var tipoVeicolo))
            {
                tipoVeicolo = TipoVeicolo.Auto.ToMaybe();
            }

            var targa = Targa.Parse(command.Targa);

            var tipoAlimentazione = command.IdTipoAlimentazione != null && command.IdTipoAlimentazione != Guid.Empty ?
                await this.validator.TipoAlimentazioneDaIdAsync(context, Identity.From(command.IdTipoAlimentazione.Value)) :
                new Nothing<TipoAlimentazione>();

            await context.IfIsValidAsync(async () =>
            {
                var v = veicolo.ForceGetValue();
                // Unlike the external upsert, this update passes the vehicle type, so it can
                // change here.
                v.AggiornaVeicolo(tipoVeicolo.ForceGetValue(), targa, cliente.ForceGetValue());

                if (command.GestoreRagioneSociale != null && command.GestoreNome != null && command.GestoreCognome != null)
                {
                    v.AggiornaGestore(new AnagraficaGestore(
                        command.GestoreRagioneSociale, command.GestoreNome, command.GestoreCognome,
                        command.GestoreEmail != null ? new Email(command.GestoreEmail).ToMaybe() : new Nothing<Email>(),
                        command.GestoreTelefono != null ? command.GestoreTelefono.ToMaybe() : string.Empty.ToMaybe(),
                        command.GestoreCellulare != null ? command.GestoreCellulare.ToMaybe() : string.Empty.ToMaybe()));
                }

                if (command.DriverNome != null && command.DriverCognome != null)
                {
                    v.AggiornaDriver(new AnagraficaPersona(
                        command.DriverNome, command.DriverCognome,
                        command.DriverEmail != null ? new Email(command.DriverEmail).ToMaybe() : new Nothing<Email>(),
                        command.DriverTelefono != null ? command.DriverTelefono.ToMaybe() : string.Empty.ToMaybe()));
                }

                var kilometriPercorrenzaAnnui = command.KilometriPercorrenzaAnnui.HasValue ? Kilometri.From(command.KilometriPercorrenzaAnnui!.Value).ToMaybe() : new Nothing<Kilometri>();
                var kilometriAttuali = command.KilometriAttuali.HasValue ? Kilometri.From(command.KilometriAttuali!.Value).ToMaybe() : new Nothing<Kilometri>();

                var intervalloTagliando = IntervalloTagliando.FromNullable(command.IntervalloTagliando);

                // Compared before AggiornaInformazioni replaces the information, using the same
                // Identity.Empty rule as the upsert.
                var tipoAlimentazioneModificato = v.Informazioni.Bind(x => x.IdTipoAlimentazione).Else(Identity.Empty) !=
                    tipoAlimentazione.Select(x => x.Id).Else(Identity.Empty);

                v.AggiornaInformazioni(
                    tipoAlimentazione,
                    command.Marca.ToMaybe(),
                    command.Modello.ToMaybe(),
                    command.Motorizzazione.ToMaybe(),
                    command.NumeroTelaio.ToMaybe(),
                    command.Cilindrata.ToMaybe(),
                    command.DataProssimaRevisione.ToMaybe<NodaTime.YearMonth>(),
                    kilometriAttuali,
                    command.DataImmatricolazione.ToMaybe<NodaTime.YearMonth>(),
                    kilometriPercorrenzaAnnui,
                    intervalloTagliando,
                    command.RichiamiPerLeInversioni.ToMaybe(),
                    command.ValvoleElettronicheTpms.ToMaybe(),
                    PosizioneBulloneAntifurto.ParseCodice(command.BulloneAntifurto).ToMaybe(),
                    LivelloConsumoPneumaticiFreni.ParseCodice(command.ConsumoPneumaticiFreni).ToMaybe());

                // The vehicle is saved before the template step, so a failing template lookup does
                // not undo the update.
                await this.veicoloRepository.SaveAsync(v);

                if (tipoAlimentazioneModificato)
                {
                    using var templateMasterCheckContext = this.validator.CreateContext();
                    // veicolo is the Maybe around the same aggregate v, so the lookup sees the
                    // updated fuel type.
                    var templateMasterCheckPredefinito = (await centro.CombineAsync(cliente, async (c, cl) => await this.validator.TemplateMasterCheckPredefinitoAsync(templateMasterCheckContext, c, cl, veicolo)))
                        .Unwrap();

                    await templateMasterCheckContext.IfIsValidAsync(async () =>
                    {
                        foreach (var schedaDiLavoro in await this.schedaDiLavoroRepository.FindSchedeInStatoInseritaPerIdVeicolo(v.Id))
                        {
                            schedaDiLavoro.AssegnaTemplateMasterCheck(templateMasterCheckPredefinito.ForceGetValue());
                            await this.schedaDiLavoroRepository.SaveAsync(schedaDiLavoro);
                        }
                    });
                }
            });
        }

        /// <summary>
        /// Same as ModificaVeicoloAsync, but before saving it asks the repository whether the
        /// changed vehicle can be stored. A refusal returns Ko with the id from that check, and the
        /// in-memory changes are left unsaved.
        /// </summary>
        public async Task<RisultatoModificaVeicolo> ModificaVeicoloConControlloDuplicazioneAsync(
            ModificaVeicoloCommand command)
        {
            using var context = this.validator.CreateContext();

            var proprieta = await this.validator.ProprietaDaUtenteCorrenteAsync(context);

            var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);

            var veicolo = await proprieta.BindAsync(
                async p => await this.validator.VeicoloProprietaPerIdAsync(context, Identity.From(command.Id), p));

            var cliente = await proprieta.BindAsync(
                async p => await this.validator.ClienteProprietaPerIdAsync(context, Identity.From(command.IdCliente), p));

            if (!TipoVeicolo.TryParseCodice(command.Tipo, out var tipoVeicolo))
            {
                tipoVeicolo = TipoVeicolo.Auto.ToMaybe();
            }

            var targa = Targa.Parse(command.Targa);

            var tipoAlimentazione = command.IdTipoAlimentazione != null && command.IdTipoAlimentazione != Guid.Empty ?
                await this.validator.TipoAlimentazioneDaIdAsync(context, Identity.From(command.IdTipoAlimentazione.Value)) :
                new Nothing<TipoAlimentazione>();

            return await context.IfIsValidAsync(async () =>
            {
                var v = veicolo.ForceGetValue();
                v.AggiornaVeicolo(tipoVeicolo.ForceGetValue(), targa, cliente.ForceGetValue());

                if (command.GestoreRagioneSociale != null && command.GestoreNome != null && command.GestoreCognome != null)
                {
                    v.AggiornaGestore(new AnagraficaGestore(
                        command.GestoreRagioneSociale, command.GestoreNome, command.GestoreCognome,
                        command.GestoreEmail != null ? new Email(command.GestoreEmail).ToMaybe() : new Nothing<Email>(),
                        command.GestoreTelefono != null ? command.GestoreTelefono.ToMaybe() : string.Empty.ToMaybe(),
                        command.GestoreCellulare != null ? command.GestoreCellulare.ToMaybe() : string.Empty.ToMaybe()));
                }

                if (command.DriverNome != null && command.DriverCognome != null)
                {
                    v.AggiornaDriver(new AnagraficaPersona(
                        command.DriverNome, command.DriverCognome,
                        command.DriverEmail != null ? new Email(command.DriverEmail).ToMaybe() : new Nothing<Email>(),
                        command.DriverTelefono != null ? command.DriverTelefono.ToMaybe() : string.Empty.ToMaybe()));
                }

                var kilometriPercorrenzaAnnui = command.KilometriPercorrenzaAnnui.HasValue ? Kilometri.From(command.KilometriPercorrenzaAnnui!.Value).ToMaybe() : new Nothing<Kilometri>();
                var kilometriAttuali = command.KilometriAttuali.HasValue ? Kilometri.From(command.KilometriAttuali!.Value).ToMaybe() : new Nothing<Kilometri>();

                var intervalloTagliando = IntervalloTagliando.FromNullable(command.IntervalloTagliando);

                var tipoAlimentazioneModificato = v.Informazioni.Bind(x => x.IdTipoAlimentazione).Else(Identity.Empty) !=
                    tipoAlimentazione.Select(x => x.Id).Else(Identity.Empty);

                v.AggiornaInformazioni(
                    tipoAlimentazione,
                    command.Marca.ToMaybe(),
                    command.Modello.ToMaybe(),
                    command.Motorizzazione.ToMaybe(),
                    command.NumeroTelaio.ToMaybe(),
                    command.Cilindrata.ToMaybe(),
                    command.DataProssimaRevisione.ToMaybe<NodaTime.YearMonth>(),
                    kilometriAttuali,
                    command.DataImmatricolazione.ToMaybe<NodaTime.YearMonth>(),
                    kilometriPercorrenzaAnnui,
                    intervalloTagliando,
                    command.RichiamiPerLeInversioni.ToMaybe(),
                    command.ValvoleElettronicheTpms.ToMaybe(),
                    PosizioneBulloneAntifurto.ParseCodice(command.BulloneAntifurto).ToMaybe(),
                    LivelloConsumoPneumaticiFreni.ParseCodice(command.ConsumoPneumaticiFreni).ToMaybe());

                // The check runs after every change has been applied in memory, so it judges the
                // vehicle as it would be saved.
                var (puoSalvare, veicoloId) = await this.veicoloRepository.PuoSalvare(v);

                if (!puoSalvare)
                {
                    return RisultatoModificaVeicolo.Ko(veicoloId.Value);
                }

                await this.veicoloRepository.SaveAsync(v);

                if (tipoAlimentazioneModificato)
                {
                    using var templateMasterCheckContext = this.validator.CreateContext();
                    var templateMasterCheckPredefinito = (await centro.CombineAsync(cliente, async (c, cl) => await this.validator.TemplateMasterCheckPredefinitoAsync(templateMasterCheckContext, c, cl, veicolo)))
                        .Unwrap();

                    await templateMasterCheckContext.IfIsValidAsync(async () =>
                    {
                        foreach (var schedaDiLavoro in await this.schedaDiLavoroRepository.FindSchedeInStatoInseritaPerIdVeicolo(v.Id))
                        {
                            schedaDiLavoro.AssegnaTemplateMasterCheck(templateMasterCheckPredefinito.ForceGetValue());
                            await this.schedaDiLavoroRepository.SaveAsync(schedaDiLavoro);
                        }
                    });
                }

                // Reached only after a successful save. The template step does not change the
                // result.
                return RisultatoModificaVeicolo.Ok();
            });
        }

        /// <summary>
        /// Moves a vehicle to another customer. Both must be found within the current user's
        /// property; no centre lookup is made here.
        /// </summary>
        public async Task CambiaProprietarioAsync(
            CambiaProprietarioVeicoloCommand command)
        {
            using var context = this.validator.CreateContext();
            var proprieta = await this.validator.ProprietaDaUtenteCorrenteAsync(context);

            var veicolo = await proprieta.BindAsync(
                async p => await this.validator.VeicoloProprietaPerIdAsync(context, Identity.From(command.IdVeicolo), p));

            var cliente = await proprieta.BindAsync(
                async p => await this.validator.ClienteProprietaPerIdAsync(context, Identity.From(command.IdCliente), p));

            await context.IfIsValidAsync(async () =>
            {
                var v = veicolo.ForceGetValue();
                // Only the customer is replaced; type, plate and details are left as they are.
                v.AggiornaCliente(cliente.ForceGetValue());

                await this.veicoloRepository.SaveAsync(v);
            });
        }
    }
}
