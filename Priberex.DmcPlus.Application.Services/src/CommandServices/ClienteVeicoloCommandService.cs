/*
 * Creates or edits a customer together with one vehicle for the current user's Centro, in a B2C
 * and a B2B variant. Each method opens two validator contexts one after the other. The first
 * resolves the Centro and saves the customer. The second resolves or builds the vehicle and saves
 * it, using the Centro and customer kept in local variables across both blocks. Lookups go through
 * DmcApplicationServiceValidator, and every write sits inside an IfIsValidAsync callback that
 * forces values out of the Maybe results. The edit methods also update the SchedaDiLavoro, or
 * reassign it to a newly created vehicle.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using NodaTime;


namespace Priberex.DmcPlus.Application.Services.CommandServices;

/// <summary>
/// Application service that turns the four customer-and-vehicle commands into domain changes. Every
/// method follows the same order: customer first, then vehicle, then (edit only) the
/// SchedaDiLavoro.
/// </summary>
public class ClienteVeicoloCommandService : IClienteVeicoloCommandService
{
    /// <summary>
    /// Creates the validation contexts and performs every lookup whose failure must be recorded,
    /// such as the Centro, Proprieta, customer, vehicle, fuel type and SchedaDiLavoro.
    /// </summary>
    private readonly DmcApplicationServiceValidator validator;
    private readonly IClienteRepository clienteRepository;
    private readonly IClienteFactory clienteFactory;
    private readonly IVeicoloRepository veicoloRepository;
    private readonly IVeicoloFactory veicoloFactory;
    private readonly ISchedaDiLavoroRepository schedaDiLavoroRepository;
    /// <summary>
    /// Used only by the edit methods, when the command asks for a new vehicle and the existing
    /// SchedaDiLavoro must be pointed at it.
    /// </summary>
    private readonly ISchedaDiLavoroCommandService schedaDiLavoroCommandService;

    public ClienteVeicoloCommandService(
        DmcApplicationServiceValidator validator,
        IClienteRepository clienteRepository,
        IClienteFactory clienteFactory,
        IVeicoloRepository veicoloRepository,
        IVeicoloFactory veicoloFactory,
        ISchedaDiLavoroRepository schedaDiLavoroRepository,
        ISchedaDiLavoroCommandService schedaDiLavoroCommandService
    )
    {
        this.validator = validator;
        this.clienteRepository = clienteRepository;
        this.clienteFactory = clienteFactory;
        this.veicoloRepository = veicoloRepository;
        this.veicoloFactory = veicoloFactory;
        this.schedaDiLavoroRepository = schedaDiLavoroRepository;
        this.schedaDiLavoroCommandService = schedaDiLavoroCommandService;

    }

    /// <summary>
    /// Saves a new B2C customer, then a vehicle owned by that customer, and returns the vehicle's
    /// Guid, which is taken from the value returned by the second context's IfIsValidAsync.
    /// </summary>
    public async Task<Guid> CreaClienteVeicoloB2CAsync(CreaClienteVeicoloB2CCommand command)
    {
        // Declared outside both using blocks so the Centro and the new customer id found in the
        // first context are still available in the second.
        var centro = Maybe<Centro>.Nothing;
        // Stays Identity.Empty if the customer callback does not run, and that empty id is then
        // passed to the customer lookup in the vehicle context.
        var idCliente = Identity.Empty;

        using (var contextCliente = validator.CreateContext())
        {
            centro = await validator.CentroDaUtenteCorrenteAsync(contextCliente);

            // Only name, surname, mobile and email come from the command; all the other registry
            // fields are set to Nothing. Email.Parse runs before the validity check, so its
            // behaviour on bad input happens outside the context.
            var anagrafica = new AnagraficaClienteB2C(
                command.Nome.ToMaybe(),
                command.Cognome,
                command.Cellulare.ToMaybe(),
                Maybe<string>.Nothing,
                Email.Parse(command.Email),
                Maybe<string>.Nothing,
                Maybe<string>.Nothing,
                Maybe<string>.Nothing,
                Maybe<string>.Nothing,
                Maybe<string>.Nothing
            );

            // The callback calls ForceGetValue on the Centro, so it relies on IfIsValidAsync
            // skipping it when CentroDaUtenteCorrenteAsync found nothing.
            await contextCliente.IfIsValidAsync(async () =>
            {
                var cliente = await this.clienteFactory.CreaB2CAsync(centro.ForceGetValue(), anagrafica);
                await clienteRepository.SaveAsync(cliente);

                // The id comes from the customer object the factory built, read after the save.
                idCliente = cliente.Id;
            });
        }

        Guid nuovoIdVeicolo;

        using (var contextVeicolo = validator.CreateContext())
        {
            var proprietaCollegata = await validator.ProprietaDaUtenteCorrenteAsync(contextVeicolo);
            // BindAsync runs the customer lookup only when a Proprieta was found. The customer is
            // therefore resolved within the current user's Proprieta, not just by id.
            var clienteVeicolo = await proprietaCollegata.BindAsync((p) => validator.ClienteProprietaPerIdAsync(contextVeicolo, idCliente, p));

            // A code that TryParseCodice rejects does not fail the command; the vehicle type falls
            // back to Auto, so tipoVeicolo always holds a value afterwards.
            if (!TipoVeicolo.TryParseCodice(command.TipoVeicolo, out Maybe<TipoVeicolo> tipoVeicolo))
            {
                tipoVeicolo = TipoVeicolo.Auto.ToMaybe();
            }

            var targa = Targa.Parse(command.Targa);

            Maybe<TipoAlimentazione> tipoAlimentazione;

            // A null id and Guid.Empty are both treated as "no fuel type", so no lookup is made
            // and the field is sent as Nothing. Any other id must be resolved by the validator.
            if (command.IdTipoAlimentazione.HasValue && command.IdTipoAlimentazione.Value != Guid.Empty)
            {
                tipoAlimentazione = await validator.TipoAlimentazioneDaIdAsync(contextVeicolo, Identity.From(command.IdTipoAlimentazione.Value));
            }
            else
            {
                tipoAlimentazione = Maybe<TipoAlimentazione>.Nothing;
            }

            // The vehicle is created, enriched and saved only inside this callback. The customer
            // saved above is already persisted, so a failure here does not undo it.
            nuovoIdVeicolo = await contextVeicolo.IfIsValidAsync(async () =>
            {
                // The factory receives the Centro from the first context and the customer re-read
                // in this context, both forced out of their Maybe values.
                var veicolo = await veicoloFactory.Crea(
                    centro.ForceGetValue(),
                    clienteVeicolo.ForceGetValue(),
                    tipoVeicolo.ForceGetValue(),
                    targa
                );

                // Nullable kilometre inputs map one to one. For example, KilometriAttuali = 15000
                // becomes Kilometri.From(15000), and null becomes Nothing, without calling
                // Kilometri.From.
                Maybe<Kilometri> kilometriAnnui = command.KilometriPercorrenzaAnnui.HasValue ? Kilometri.From(command.KilometriPercorrenzaAnnui.GetValueOrDefault()).ToMaybe() : Maybe<Kilometri>.Nothing;
                Maybe<Kilometri> kilometriAttuali = command.KilometriAttuali.HasValue ? Kilometri.From(command.KilometriAttuali.GetValueOrDefault()).ToMaybe() : Maybe<Kilometri>.Nothing;

                // Only fuel type, make, model, next inspection date, current and yearly kilometres
                // and the recall flag come from the command; every other vehicle detail is sent as
                // Nothing.
                veicolo.AggiornaInformazioni(
                    tipoAlimentazione,
                    command.Marca.ToMaybe(),
                    command.Modello.ToMaybe(),
                    Maybe<string>.Nothing, // Motorizzazione
                    Maybe<string>.Nothing, // NumeroTelaio
                    Maybe<int>.Nothing, // Cilindrata
                    command.DataProssimaRevisione.ToMaybe(),
                    kilometriAttuali,
                    Maybe<YearMonth>.Nothing, // DataImmatricolazione
                    kilometriAnnui,
                    Maybe<IntervalloTagliando>.Nothing, // IntervalloTagliando
                    command.RichiamiPerLeInversioni.ToMaybe(),
                    Maybe<bool>.Nothing, // ValvoleElettronicheTpms
                    Maybe<PosizioneBulloneAntifurto>.Nothing, // PosizioneBulloneAntifurto
                    Maybe<LivelloConsumoPneumaticiFreni>.Nothing // LivelloConsumoPneumaticiFreni
                );

                // The vehicle is saved only after AggiornaInformazioni, so the stored record
                // already carries the extra details.
                await veicoloRepository.SaveAsync(veicolo);

                return veicolo.Id.Value;
            });
        }

        return nuovoIdVeicolo;
    }

    /// <summary>
    /// Same two-step flow as the B2C creation. The differences are that a B2B registry is built and
    /// optional driver details are attached to the vehicle.
    /// </summary>
    public async Task<Guid> CreaClienteVeicoloB2BAsync(CreaClienteVeicoloB2BCommand command)
    {
        var centro = Maybe<Centro>.Nothing;
        var idCliente = Identity.Empty;

        using (var contextCliente = validator.CreateContext())
        {
            centro = await validator.CentroDaUtenteCorrenteAsync(contextCliente);
            
            // Company name, VAT number, mobile and email come from the command. The remaining
            // fields and the ReferenteClienteB2B are Nothing.
            var anagrafica = new AnagraficaClienteB2B(
                command.RagioneSociale,
                command.PartitaIva.ToMaybe(),
                command.Cellulare.ToMaybe(),
                Maybe<string>.Nothing,
                Email.Parse(command.Email),
                Maybe<string>.Nothing,
                Maybe<string>.Nothing,
                Maybe<string>.Nothing,
                Maybe<string>.Nothing,
                Maybe<string>.Nothing,
                Maybe<ReferenteClienteB2B>.Nothing

            );

            await contextCliente.IfIsValidAsync(async () =>
            {
                var cliente = await this.clienteFactory.CreaB2BAsync(centro.ForceGetValue(), anagrafica);
                await clienteRepository.SaveAsync(cliente);

                idCliente = cliente.Id;
            });
        }

        Guid nuovoIdVeicolo;

        using (var contextVeicolo = validator.CreateContext())
        {
            var proprietaCollegata = await validator.ProprietaDaUtenteCorrenteAsync(contextVeicolo);

            // As in the B2C flow, the customer id saved just above is looked up again within the
            // current user's Proprieta.
            var clienteVeicolo = await proprietaCollegata.BindAsync((p) => validator.ClienteProprietaPerIdAsync(contextVeicolo, idCliente, p));
            if (!TipoVeicolo.TryParseCodice(command.TipoVeicolo, out Maybe<TipoVeicolo> tipoVeicolo))
            {
                tipoVeicolo = TipoVeicolo.Auto.ToMaybe();
            }

            var targa = Targa.Parse(command.Targa);

            Maybe<TipoAlimentazione> tipoAlimentazione;

            if (command.IdTipoAlimentazione.HasValue && command.IdTipoAlimentazione.Value != Guid.Empty)
            {
                tipoAlimentazione = await validator.TipoAlimentazioneDaIdAsync(contextVeicolo, Identity.From(command.IdTipoAlimentazione.Value));
            }
            else
            {
                tipoAlimentazione = Maybe<TipoAlimentazione>.Nothing;
            }

            nuovoIdVeicolo = await contextVeicolo.IfIsValidAsync(async () =>
            {
                var veicolo = await veicoloFactory.Crea(
                    centro.ForceGetValue(),
                    clienteVeicolo.ForceGetValue(),
                    tipoVeicolo.ForceGetValue(),
                    targa
                );

                // Eventuali dati driver
                if (command.DriverNome != null && command.DriverCognome != null)
                {
                    // Driver data is attached only when both DriverNome and DriverCognome are
                    // non-null. The email is optional: ToMaybe with Email.Parse converts it, and
                    // Unwrap flattens the nested Maybe. The phone is optional as well.
                    veicolo.AggiornaDriver(
                        new AnagraficaPersona(
                            command.DriverNome,
                            command.DriverCognome,
                            command.DriverEmail.ToMaybe(x => Email.Parse(x)).Unwrap(),
                            command.DriverTelefono.ToMaybe()
                        )
                    );
                }

                // Same nullable-to-Maybe conversion as in the B2C path. The values are computed
                // after the driver update but before AggiornaInformazioni, which consumes them.
                Maybe<Kilometri> kilometriAnnui = command.KilometriPercorrenzaAnnui.HasValue ? Kilometri.From(command.KilometriPercorrenzaAnnui.GetValueOrDefault()).ToMaybe() : Maybe<Kilometri>.Nothing;
                Maybe<Kilometri> kilometriAttuali = command.KilometriAttuali.HasValue ? Kilometri.From(command.KilometriAttuali.GetValueOrDefault()).ToMaybe() : Maybe<Kilometri>.Nothing;

                veicolo.AggiornaInformazioni(
                    tipoAlimentazione,
                    command.Marca.ToMaybe(),
                    command.Modello.ToMaybe(),
                    Maybe<string>.Nothing, // Motorizzazione
                    Maybe<string>.Nothing, // NumeroTelaio
                    Maybe<int>.Nothing, // Cilindrata
                    command.DataProssimaRevisione.ToMaybe(),
                    kilometriAttuali,
                    Maybe<YearMonth>.Nothing, // DataImmatricolazione
                    kilometriAnnui,
                    Maybe<IntervalloTagliando>.Nothing, // IntervalloTagliando
                    command.RichiamiPerLeInversioni.ToMaybe(),
                    Maybe<bool>.Nothing, // ValvoleElettronicheTpms
                    Maybe<PosizioneBulloneAntifurto>.Nothing, // PosizioneBulloneAntifurto
                    Maybe<LivelloConsumoPneumaticiFreni>.Nothing // LivelloConsumoPneumaticiFreni
                );

                await veicoloRepository.SaveAsync(veicolo);

                return veicolo.Id.Value;
            });
        }

        return nuovoIdVeicolo;
    }

    /// <summary>
    /// Updates an existing B2C customer, then either updates an existing vehicle and its
    /// SchedaDiLavoro or creates a vehicle and moves the SchedaDiLavoro onto it.
    /// </summary>
    public async Task ModificaClienteVeicoloB2CAsync(ModificaClienteVeicoloB2CCommand command)
    {
        var proprietaCorrente = Maybe<Proprieta>.Nothing;
        var centro = Maybe<Centro>.Nothing;
        var cliente = Maybe<Cliente>.Nothing;
        var veicolo = Maybe<Veicolo>.Nothing;
        var schedaDiLavoro = Maybe<SchedaDiLavoro>.Nothing;
        // Records which branch was taken when the vehicle was resolved, because the callback below
        // handles the SchedaDiLavoro differently for a new vehicle.
        var nuovoVeicolo = false;

        using (var clienteContext = validator.CreateContext())
        {
            proprietaCorrente = await validator.ProprietaDaUtenteCorrenteAsync(clienteContext);
            centro = await validator.CentroDaUtenteCorrenteAsync(clienteContext);

            // The customer must be found under the current Proprieta. If it is not, cliente stays
            // Nothing and the method returns after this context.
            cliente = await proprietaCorrente.BindAsync(
                (p) => validator.ClienteProprietaPerIdAsync(clienteContext, Identity.From(command.IdCliente), p)
            );

            // The registry is built with the same field mapping as in creation, so fields it sets
            // to Nothing are sent as Nothing on every edit.
            var anagrafica = new AnagraficaClienteB2C
            (
                command.Nome.ToMaybe(),
                command.Cognome,
                command.Cellulare.ToMaybe(),
                Maybe<string>.Nothing,
                Email.Parse(command.Email),
                Maybe<string>.Nothing,
                Maybe<string>.Nothing,
                Maybe<string>.Nothing,
                Maybe<string>.Nothing,
                Maybe<string>.Nothing
            );

            await clienteContext.IfIsValidAsync(async () =>
            {
                var clienteDaAggiornare = cliente.ForceGetValue();

                // The whole B2C registry is replaced with the one built from the command before
                // the customer is saved.
                clienteDaAggiornare.AggiornaB2C(anagrafica);

                await clienteRepository.SaveAsync(clienteDaAggiornare);
            });
        }

        // A customer the first context did not find is reported there; there is no vehicle to handle.
        if (cliente.IsNothing) return;

        using (var veicoloContext = this.validator.CreateContext())
        {
            var tipoVeicolo = Maybe<TipoVeicolo>.Nothing;

            // An unrecognised type code falls back to Auto, as in creation, so ForceGetValue on
            // tipoVeicolo below always succeeds.
            if (!TipoVeicolo.TryParseCodice(command.TipoVeicolo, out tipoVeicolo))
            {
                tipoVeicolo = TipoVeicolo.Auto.ToMaybe();
            }

            var targa = Targa.Parse(command.Targa);

            Maybe<TipoAlimentazione> tipoAlimentazione;

            if (command.IdTipoAlimentazione.HasValue && command.IdTipoAlimentazione.Value != Guid.Empty)
            {
                tipoAlimentazione = await this.validator.TipoAlimentazioneDaIdAsync(veicoloContext, Identity.From(command.IdTipoAlimentazione.Value));
            }
            else
            {
                tipoAlimentazione = Maybe<TipoAlimentazione>.Nothing;
            }

            // Guid.Empty as IdVeicolo is the signal to create a vehicle instead of loading one. In
            // that branch no SchedaDiLavoro is loaded.
            if (command.IdVeicolo == Guid.Empty)
            {
                nuovoVeicolo = true;

                // The factory is called outside the IfIsValidAsync callback, so the new vehicle is
                // built even if the context later turns out invalid. It is saved only in the
                // callback.
                var creato = await this.veicoloFactory.Crea(
                    centro.ForceGetValue(),
                    cliente.ForceGetValue(),
                    tipoVeicolo.ForceGetValue(),
                    targa
                );

                veicolo = creato.ToMaybe();
            }
            else
            {
                // An existing vehicle is resolved within the current Proprieta, and its
                // SchedaDiLavoro within the current Centro, using IdSchedaDiLavoro from the
                // command.
                veicolo = await proprietaCorrente.BindAsync((p) => validator.VeicoloProprietaPerIdAsync(veicoloContext, Identity.From(command.IdVeicolo), p));
                schedaDiLavoro = await centro.BindAsync((c) => validator.SchedaDiLavoroDaIdECentroAsync(veicoloContext, Identity.From(command.IdSchedaDiLavoro), c));
            }

            // The callback forces the vehicle, the type and the customer, and in the
            // existing-vehicle branch also the SchedaDiLavoro. It depends on every lookup above
            // having succeeded.
            await veicoloContext.IfIsValidAsync(async () =>
            {
                var v = veicolo.ForceGetValue();

                // Sets type, plate and owner on the vehicle, which also covers a vehicle the
                // factory has just built with the same values.
                v.AggiornaVeicolo(tipoVeicolo.ForceGetValue(), targa, cliente.ForceGetValue());

                Maybe<Kilometri> kilometriAnnui = command.KilometriPercorrenzaAnnui.HasValue ? Kilometri.From(command.KilometriPercorrenzaAnnui.GetValueOrDefault()).ToMaybe() : Maybe<Kilometri>.Nothing;
                Maybe<Kilometri> kilometriAttuali = command.KilometriAttuali.HasValue ? Kilometri.From(command.KilometriAttuali.GetValueOrDefault()).ToMaybe() : Maybe<Kilometri>.Nothing;

                v.AggiornaInformazioni(
                    tipoAlimentazione,
                    command.Marca.ToMaybe(),
                    command.Modello.ToMaybe(),
                    Maybe<string>.Nothing, // Motorizzazione
                    Maybe<string>.Nothing, // NumeroTelaio
                    Maybe<int>.Nothing, // Cilindrata
                    command.DataProssimaRevisione.ToMaybe(),
                    kilometriAttuali,
                    Maybe<YearMonth>.Nothing, // DataImmatricolazione
                    kilometriAnnui,
                    Maybe<IntervalloTagliando>.Nothing, // IntervalloTagliando
                    command.RichiamiPerLeInversioni.ToMaybe(),
                    Maybe<bool>.Nothing, // ValvoleElettronicheTpms
                    Maybe<PosizioneBulloneAntifurto>.Nothing, // PosizioneBulloneAntifurto
                    Maybe<LivelloConsumoPneumaticiFreni>.Nothing // LivelloConsumoPneumaticiFreni
                );

                await veicoloRepository.SaveAsync(v);

                // For a new vehicle, the SchedaDiLavoro identified by IdSchedaDiLavoro is
                // reassigned through the other command service, using the new vehicle's id. In
                // this branch the SMS settings from the command are not applied.
                if (nuovoVeicolo)
                {
                    await schedaDiLavoroCommandService.CambiaVeicoloSchedaDiLavoroAsync(new CambiaVeicoloSchedaDiLavoroCommand { Id = command.IdSchedaDiLavoro, IdVeicolo = v.Id.Value });
                }
                else
                {
                    // The SchedaDiLavoro was loaded only in the existing-vehicle branch, so
                    // ForceGetValue is reached only where a value can exist.
                    var scheda = schedaDiLavoro.ForceGetValue();

                    // Copies current kilometres, next inspection date and type from the vehicle.
                    // It reads v.Informazioni after AggiornaInformazioni, so the SchedaDiLavoro
                    // receives the values from this command.
                    scheda.AggiornaDatiDalVeicolo(v.Informazioni.Bind(x => x.KilometriAttuali), v.Informazioni.Bind(x => x.DataProssimaRevisione), v.Tipo.ToMaybe());

                    // Each notification setting in the command becomes a
                    // ConfigurazioneNotificaSms, with its type code parsed by
                    // TipoNotificaSms.ParseCodice. The resulting sequence is passed as the
                    // SchedaDiLavoro's SMS configuration.
                    scheda.ImpostaConfigurazioniNotificheSms(command.ConfigurazioniNotificheSms.Select(x => new ConfigurazioneNotificaSms(TipoNotificaSms.ParseCodice(x.CodiceTipoNotifica), x.Testo, x.InvioAutomatico, x.MinutiRitardoInvio, x.OraInizioInvioNotifiche, x.OraFineInvioNotifiche)));

                    // The SchedaDiLavoro is saved after the vehicle, in the same callback.
                    await schedaDiLavoroRepository.SaveAsync(scheda);

                }
            });
        }
    }

    /// <summary>
    /// B2B counterpart of the B2C edit: same two contexts and branch on IdVeicolo, plus a B2B
    /// registry and optional driver details.
    /// </summary>
    public async Task ModificaClienteVeicoloB2BAsync(ModificaClienteVeicoloB2BCommand command)
    {
        var proprietaCorrente = Maybe<Proprieta>.Nothing;
        var centro = Maybe<Centro>.Nothing;
        var cliente = Maybe<Cliente>.Nothing;
        var veicolo = Maybe<Veicolo>.Nothing;
        var schedaDiLavoro = Maybe<SchedaDiLavoro>.Nothing;
        var nuovoVeicolo = false;

        using (var clienteContext = validator.CreateContext())
        {
            proprietaCorrente = await validator.ProprietaDaUtenteCorrenteAsync(clienteContext);
            centro = await validator.CentroDaUtenteCorrenteAsync(clienteContext);

            cliente = await proprietaCorrente.BindAsync(
                (p) => validator.ClienteProprietaPerIdAsync(clienteContext, Identity.From(command.IdCliente), p)
            );

            // Rebuilt from the command with the ReferenteClienteB2B set to Nothing.
            var anagrafica = new AnagraficaClienteB2B(
                command.RagioneSociale,
                command.PartitaIva.ToMaybe(),
                command.Cellulare.ToMaybe(),
                Maybe<string>.Nothing,
                Email.Parse(command.Email),
                Maybe<string>.Nothing,
                Maybe<string>.Nothing,
                Maybe<string>.Nothing,
                Maybe<string>.Nothing,
                Maybe<string>.Nothing,
                Maybe<ReferenteClienteB2B>.Nothing
            );

            await clienteContext.IfIsValidAsync(async () =>
            {
                var clienteDaAggiornare = cliente.ForceGetValue();

                // Replaces the B2B registry on the customer loaded from the current Proprieta.
                clienteDaAggiornare.AggiornaB2B(anagrafica);

                await clienteRepository.SaveAsync(clienteDaAggiornare);

            });
        }

        // A customer the first context did not find is reported there; there is no vehicle to handle.
        if (cliente.IsNothing) return;

        using (var veicoloContext = this.validator.CreateContext())
        {
            var tipoVeicolo = Maybe<TipoVeicolo>.Nothing;

            if (!TipoVeicolo.TryParseCodice(command.TipoVeicolo, out tipoVeicolo))
            {
                tipoVeicolo = TipoVeicolo.Auto.ToMaybe();
            }

            var targa = Targa.Parse(command.Targa);

            Maybe<TipoAlimentazione> tipoAlimentazione;

            if (command.IdTipoAlimentazione.HasValue && command.IdTipoAlimentazione.Value != Guid.Empty)
            {
                tipoAlimentazione = await this.validator.TipoAlimentazioneDaIdAsync(veicoloContext, Identity.From(command.IdTipoAlimentazione.Value));
            }
            else
            {
                tipoAlimentazione = Maybe<TipoAlimentazione>.Nothing;
            }

            // Guid.Empty selects the new-vehicle branch, where the factory builds the vehicle for
            // the customer and Centro resolved in the first context.
            if (command.IdVeicolo == Guid.Empty)
            {
                nuovoVeicolo = true;

                var creato = await this.veicoloFactory.Crea(
                    centro.ForceGetValue(),
                    cliente.ForceGetValue(),
                    tipoVeicolo.ForceGetValue(),
                    targa
                );

                veicolo = creato.ToMaybe();
            }
            else
            {
                veicolo = await proprietaCorrente.BindAsync((p) => validator.VeicoloProprietaPerIdAsync(veicoloContext, Identity.From(command.IdVeicolo), p));
                // Loaded only for an existing vehicle. The new-vehicle branch reaches the
                // SchedaDiLavoro through the other command service instead.
                schedaDiLavoro = await centro.BindAsync((c) => validator.SchedaDiLavoroDaIdECentroAsync(veicoloContext, Identity.From(command.IdSchedaDiLavoro), c));
            }

            await veicoloContext.IfIsValidAsync(async () =>
            {
                var v = veicolo.ForceGetValue();

                v.AggiornaVeicolo(tipoVeicolo.ForceGetValue(), targa, cliente.ForceGetValue());

                // Eventuali dati driver
                if (command.DriverNome != null && command.DriverCognome != null)
                {
                    // Driver details are replaced only when both name and surname are given.
                    // Otherwise the vehicle's current driver is left untouched.
                    v.AggiornaDriver(
                        new AnagraficaPersona(
                            command.DriverNome,
                            command.DriverCognome,
                            command.DriverEmail.ToMaybe(x => Email.Parse(x)).Unwrap(),
                            command.DriverTelefono.ToMaybe()
                        )
                    );
                }

                Maybe<Kilometri> kilometriAnnui = command.KilometriPercorrenzaAnnui.HasValue ? Kilometri.From(command.KilometriPercorrenzaAnnui.GetValueOrDefault()).ToMaybe() : Maybe<Kilometri>.Nothing;
                Maybe<Kilometri> kilometriAttuali = command.KilometriAttuali.HasValue ? Kilometri.From(command.KilometriAttuali.GetValueOrDefault()).ToMaybe() : Maybe<Kilometri>.Nothing;

                v.AggiornaInformazioni(
                    tipoAlimentazione,
                    command.Marca.ToMaybe(),
                    command.Modello.ToMaybe(),
                    Maybe<string>.Nothing, // Motorizzazione
                    Maybe<string>.Nothing, // NumeroTelaio
                    Maybe<int>.Nothing, // Cilindrata
                    command.DataProssimaRevisione.ToMaybe(),
                    kilometriAttuali,
                    Maybe<YearMonth>.Nothing, // DataImmatricolazione
                    kilometriAnnui,
                    Maybe<IntervalloTagliando>.Nothing, // IntervalloTagliando
                    command.RichiamiPerLeInversioni.ToMaybe(),
                    Maybe<bool>.Nothing, // ValvoleElettronicheTpms
                    Maybe<PosizioneBulloneAntifurto>.Nothing, // PosizioneBulloneAntifurto
                    Maybe<LivelloConsumoPneumaticiFreni>.Nothing // LivelloConsumoPneumaticiFreni
                );

                await veicoloRepository.SaveAsync(v);

                // Branches on the flag set when the vehicle was resolved, not on veicolo, because
                // both branches leave veicolo holding a value.
                if (nuovoVeicolo)
                {
                    await schedaDiLavoroCommandService.CambiaVeicoloSchedaDiLavoroAsync(new CambiaVeicoloSchedaDiLavoroCommand { Id = command.IdSchedaDiLavoro, IdVeicolo = v.Id.Value });
                }
                else
                {

                    var scheda = schedaDiLavoro.ForceGetValue();

                    // Runs after AggiornaInformazioni, so the kilometres and inspection date
                    // copied here are the ones just set from the command.
                    scheda.AggiornaDatiDalVeicolo(v.Informazioni.Bind(x => x.KilometriAttuali), v.Informazioni.Bind(x => x.DataProssimaRevisione), v.Tipo.ToMaybe());

                    // Type codes are parsed with ParseCodice, and each setting keeps its text,
                    // automatic-send flag, delay in minutes and sending hours from the command.
                    scheda.ImpostaConfigurazioniNotificheSms(command.ConfigurazioniNotificheSms.Select(x => new ConfigurazioneNotificaSms(TipoNotificaSms.ParseCodice(x.CodiceTipoNotifica), x.Testo, x.InvioAutomatico, x.MinutiRitardoInvio, x.OraInizioInvioNotifiche, x.OraFineInvioNotifiche)));

                    await schedaDiLavoroRepository.SaveAsync(scheda);
                }

            });
        }
    }
}
