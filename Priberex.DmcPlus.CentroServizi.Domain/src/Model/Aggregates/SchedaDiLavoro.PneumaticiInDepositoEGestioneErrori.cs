/*
 * Replaces a work order's list of tyres in storage and its list of removed tyres with fresh
 * entities built from incoming tyre data, then raises the host notification event. Before changing
 * anything, each method checks a rule and records any error through a nested notification handler,
 * inside a context opened in a using block. Removed tyres get their positions from a small queue
 * that hands out each position of the vehicle type at most once. The nested records carry
 * create-or-update data for a tyre in use, and the interface region maps the aggregate's identity
 * and version onto IGestioneVersioni.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.Infrastructure.Services;
using NodaTime;
using Resources = Priberex.DmcPlus.CentroServizi.Domain.Resources;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
public partial class SchedaDiLavoro : RaiseEventsAuditedAggregateRoot, IGestioneVersioni
{
    public partial record CreaOAggiornaDatiPneumaticoInUso : CreaOAggiornaDatiPneumaticoBase
    {
        /// <summary>
        /// Passes every argument except Nuovo to the positional base record, so the base supplies
        /// the shared tyre data and this record adds only the flag.
        /// </summary>
        public CreaOAggiornaDatiPneumaticoInUso(
            Maybe<Identity> Id,
            bool Nuovo,
            MarcaPneumatico Marca,
            Maybe<string> Modello,
            CategoriaPneumatico Categoria,
            MisuraPneumatico Misura,
            Maybe<string> Dot,
            PosizionePneumatico Posizione,
            Maybe<UsuraPneumatico> Usura
        ) : base(Id, Marca, Modello, Categoria, Misura, Dot, Posizione, Usura)
        {
            this.Nuovo = Nuovo;
        }

        public bool Nuovo { get; init; }
    }

    /// <summary>
    /// Being a positional record, it turns each parameter into an init-only property and compares
    /// instances by value.
    /// </summary>
    public abstract record CreaOAggiornaDatiPneumaticoBase(
        Maybe<Identity> Id,
        MarcaPneumatico Marca,
        Maybe<string> Modello,
        CategoriaPneumatico Categoria,
        MisuraPneumatico Misura,
        Maybe<string> Dot,
        PosizionePneumatico Posizione,
        Maybe<UsuraPneumatico> Usura
    );

    /// <summary>
    /// Rebuilds the stored-tyre list from scratch on every call, so earlier entries and their
    /// identities are not kept. solaLettura sets LavoriEPneumaticiInSolaLettura on each call, so
    /// leaving it out resets the flag to false.
    /// </summary>
    public void AggiornaPneumaticiInDeposito(
        IEnumerable<ApiPneumaticoDeposito> pneumatici,
        bool solaLettura = false
    )
    {
        // Each call creates its own handler, so errors from other operations are never shared with
        // this one.
        var notificationHandler = new SchedaDiLavoroErrorNotificationHandler();
        using (var context = notificationHandler.CreateContext())
        {
            // The state check runs before the list is cleared. Only the InConsegna and Terminata
            // states add error SDL-13.
            if (
                Stato == StatoSchedaDiLavoro.InConsegna
                || Stato == StatoSchedaDiLavoro.Terminata
            )
            {
                notificationHandler.HandleStatoSchedaNonValidoPerOperazioneRichiesta(context);
            }
        }

        // The list is emptied before mapping, so an empty input leaves the work order with no
        // stored tyres.
        pneumaticiInDeposito.Clear();
        LavoriEPneumaticiInSolaLettura = solaLettura;

        foreach (var pneumatico in pneumatici)
        {
            // Each incoming tyre maps one-to-one to a new entity with a freshly generated
            // Identity. Destinazione is passed through as it is, with no default.
            var pneumaticoInDeposito = new PneumaticoInDeposito(
                Identity.NewIdentity(),
                pneumatico.Marca,
                pneumatico.Modello,
                pneumatico.Categoria,
                pneumatico.Cai,
                pneumatico.Misura,
                pneumatico.Dot,
                pneumatico.Posizione,
                pneumatico.Usura,
                pneumatico.Ubicazione,
                pneumatico.TipoCerchio,
                pneumatico.Destinazione
            );
            pneumaticiInDeposito.Add(pneumaticoInDeposito);
        }

        // The location note is added only for a seasonal change and only when at least one stored
        // tyre has a location.
        if (
            CambioStagionale
            && PneumaticiInDeposito.Any(pd => pd.Ubicazione is Just<string>)
        )
        {
            // Duplicate locations are collapsed. For example, locations X, X and Y with no
            // location on the fourth tyre give the label followed by ": X, Y".
            var notaPosizione =
                Resources.SchedaDiLavoro.UbicazionePneumaticiInDeposito
                + ": "
                + string.Join(
                    ", ",
                    PneumaticiInDeposito
                        .Where(p => p.Ubicazione is Just<string>)
                        .Select(p => p.Ubicazione.ForceGetValue())
                        .Distinct()
                );
            // The note is added to the existing customer notes through Note.Append, with
            // Environment.NewLine as the separator.
            NoteCliente = Note.Append(NoteCliente, notaPosizione, Environment.NewLine);
        }

        // Raised only after the list and notes reflect the new data.
        RaiseEventNotificaHost();
    }

    /// <summary>
    /// Replaces the removed-tyre list. Unlike the stored-tyre update, a failed check returns before
    /// the list is cleared, so the previous removed tyres stay in place.
    /// </summary>
    public void AggiornaPneumaticiSmontati(
        IEnumerable<ApiPneumaticoDeposito> pneumatici
    )
    {
        var notificationHandler = new SchedaDiLavoroErrorNotificationHandler();
        using (var context = notificationHandler.CreateContext())
        {
            // The limit is the tyre count of the work order's vehicle type, or Auto's count when
            // no type is set. Sending more tyres than that adds error SDL-12.
            if (
                pneumatici.Count()
                > TipoVeicolo.Match(t => t.NumeroPneumatici, defaultValue: ValueObjects.TipoVeicolo.Auto.NumeroPneumatici)
            )
            {
                notificationHandler.HandleNumeroPneumaticiSmontatiNonValidi(context);
                return;
            }
        }

        pneumaticiSmontati.Clear();
        // Uses the same Auto fallback as the count check, so the positions offered match the limit
        // just enforced.
        var queuePosizioni = new QueuePosizioniPneumatico(TipoVeicolo.Else(ValueObjects.TipoVeicolo.Auto));

        foreach (var pneumatico in pneumatici)
        {
            // Calls run in input order, so an earlier tyre claims its position first and a later
            // tyre asking for the same position gets a different one.
            var resoPosizionePneumatico = queuePosizioni.GetPosizionePneumatico(
                pneumatico.Posizione
            );

            var pneumaticoSmontato = new PneumaticoSmontato(
                Identity.NewIdentity(),
                pneumatico.Marca,
                pneumatico.Modello,
                pneumatico.Categoria,
                pneumatico.Cai,
                pneumatico.Misura,
                pneumatico.Dot,
                resoPosizionePneumatico,
                pneumatico.Usura,
                pneumatico.Destinazione.Else(
                    DestinazionePneumaticoSmontato.DaDefinire
                ),
                pneumatico.TipoCerchio,
                pneumatico.Ubicazione
            );
            pneumaticiSmontati.Add(pneumaticoSmontato);
        }

        // Raised only after every removed tyre has been rebuilt.
        RaiseEventNotificaHost();
    }

    /// <summary>
    /// Holds the positions still free for one batch of removed tyres, and each position it returns
    /// is removed from that pool.
    /// </summary>
    private class QueuePosizioniPneumatico
    {
        private List<PosizionePneumatico> PosizioniPneumatici =
            new List<PosizionePneumatico>();

        /// <summary>
        /// Copies the vehicle type's possible positions into a new list, so removing from it never
        /// changes the source sequence.
        /// </summary>
        internal QueuePosizioniPneumatico(TipoVeicolo tipoVeicolo)
        {
            PosizioniPneumatici = new List<PosizionePneumatico>(
                PosizionePneumatico.ValoriPossibiliPerTipoVeicolo(tipoVeicolo)
            );
        }

        /// <summary>
        /// Returns the requested position if it is still free, and otherwise the first free one.
        /// With free positions [A, B, C], requesting C returns C and leaves [A, B]. Requesting C
        /// again then returns A, and requesting nothing returns the first free position. The chosen
        /// position is always removed.
        /// </summary>
        internal PosizionePneumatico GetPosizionePneumatico(
            Maybe<PosizionePneumatico> posizione
        )
        {
            // First() throws InvalidOperationException once every position has been handed out, so
            // a batch must not ask for more positions than the vehicle type has.
            var posPneumatico = PosizioniPneumatici.First();
            posizione.IfHasValueDo(x =>
            {
                if (PosizioniPneumatici.Contains(x))
                {
                    posPneumatico = x;
                }
            });
            PosizioniPneumatici.Remove(posPneumatico);
            return posPneumatico;
        }
    }

    /// <summary>
    /// Every method adds a single Error-severity message to the given context. The message carries
    /// the aggregate's name as its source, a fixed SDL code and the matching localized text.
    /// </summary>
    private class SchedaDiLavoroErrorNotificationHandler : ErrorNotificationHandler
    {
        internal void HandleImpossibileSpostareSchedaDiLavoroInVeicoliDaFarePercheStatoNonInserita(
            IErrorNotificationContext context
        ) =>
            context.AddError(
                new Message(
                    MessageSeverity.Error,
                    nameof(SchedaDiLavoro),
                    "SDL-01",
                    Resources.SchedaDiLavoro.SDL_01
                )
            );

        internal void HandleImpossibileSpostareSchedaDiLavoroInVeicoliDaFarePercheNonHaVeicolo(
            IErrorNotificationContext context
        ) =>
            context.AddError(
                new Message(
                    MessageSeverity.Error,
                    nameof(SchedaDiLavoro),
                    "SDL-02",
                    Resources.SchedaDiLavoro.SDL_02
                )
            );

        internal void HandleImpossibileSpostareSchedaDiLavoroInVeicoliDaFarePercheMancaDataAppuntamento(
            IErrorNotificationContext context
        ) =>
            context.AddError(
                new Message(
                    MessageSeverity.Error,
                    nameof(SchedaDiLavoro),
                    "SDL-03",
                    Resources.SchedaDiLavoro.SDL_03
                )
            );

        internal void HandleImpossibileSpostareSchedaDiLavoroInVeicoliDaFarePercheServeAlmenoUnLavoro(
            IErrorNotificationContext context
        ) =>
            context.AddError(
                new Message(
                    MessageSeverity.Error,
                    nameof(SchedaDiLavoro),
                    "SDL-04",
                    Resources.SchedaDiLavoro.SDL_04
                )
            );

        internal void HandleImpossibileGestirePneumaticiConPosizioniRipetute(
            IErrorNotificationContext context
        ) =>
            context.AddError(
                new Message(
                    MessageSeverity.Error,
                    nameof(SchedaDiLavoro),
                    "SDL-05",
                    Resources.SchedaDiLavoro.SDL_05
                )
            );

        internal void HandleImpossibileMontarePneumaticiInPosizioniOccupate(
            IErrorNotificationContext context
        ) =>
            context.AddError(
                new Message(
                    MessageSeverity.Error,
                    nameof(SchedaDiLavoro),
                    "SDL-06",
                    Resources.SchedaDiLavoro.SDL_06
                )
            );

        internal void HandleImpossibileCompletareLavoriPercheStatoSbagliato(
            IErrorNotificationContext context
        ) =>
            context.AddError(
                new Message(
                    MessageSeverity.Error,
                    nameof(SchedaDiLavoro),
                    "SDL-07",
                    Resources.SchedaDiLavoro.SDL_07
                )
            );

        internal void HandleImpossibileCompletareLavoriPercheAlmenoUnoAperto(
            IErrorNotificationContext context
        ) =>
            context.AddError(
                new Message(
                    MessageSeverity.Error,
                    nameof(SchedaDiLavoro),
                    "SDL-08",
                    Resources.SchedaDiLavoro.SDL_08
                )
            );

        internal void HandleImpossibileTerminareSchedaDiLavoroPercheInformativaPrivacyNonComunicata(
            IErrorNotificationContext context
        ) =>
            context.AddError(
                new Message(
                    MessageSeverity.Error,
                    nameof(SchedaDiLavoro),
                    "SDL-09",
                    Resources.SchedaDiLavoro.SDL_09
                )
            );

        /// <summary>
        /// Uses code SDL-14, which breaks the numeric order of the surrounding methods. Messages
        /// are identified by their code string, not by where the method sits in this class.
        /// </summary>
        internal void HandleImpossibileTerminareSchedaDiLavoroPercheAccettazioneLavoriNonCompilata(
            IErrorNotificationContext context
        ) =>
            context.AddError(
                new Message(
                    MessageSeverity.Error,
                    nameof(SchedaDiLavoro),
                    "SDL-14",
                    Resources.SchedaDiLavoro.SDL_14
                )
            );

        internal void HandleImpossibileTerminarePercheStatoSbagliato(
            IErrorNotificationContext context
        ) =>
            context.AddError(
                new Message(
                    MessageSeverity.Error,
                    nameof(SchedaDiLavoro),
                    "SDL-10",
                    Resources.SchedaDiLavoro.SDL_10
                )
            );

        internal void HandleNumeroPneumaticiInUsoNonValidi(
            IErrorNotificationContext context
        ) =>
            context.AddError(
                new Message(
                    MessageSeverity.Error,
                    nameof(SchedaDiLavoro),
                    "SDL-11",
                    Resources.SchedaDiLavoro.SDL_11
                )
            );

        internal void HandleNumeroPneumaticiSmontatiNonValidi(
            IErrorNotificationContext context
        ) =>
            context.AddError(
                new Message(
                    MessageSeverity.Error,
                    nameof(SchedaDiLavoro),
                    "SDL-12",
                    Resources.SchedaDiLavoro.SDL_12
                )
            );

        /// <summary>
        /// Shared by operations that are not allowed in the work order's current state, such as the
        /// stored-tyre update.
        /// </summary>
        internal void HandleStatoSchedaNonValidoPerOperazioneRichiesta(
            IErrorNotificationContext context
        ) =>
            context.AddError(
                new Message(
                    MessageSeverity.Error,
                    nameof(SchedaDiLavoro),
                    "SDL-13",
                    Resources.SchedaDiLavoro.SDL_13
                )
            );
    }

    #region IGestioneVersioni members
    /// <summary>
    /// Explicit implementations return the aggregate's own Id and Version, so they never go out of
    /// step with it.
    /// </summary>
    Identity IGestioneVersioni.Id => Id;
    ulong IGestioneVersioni.Version => Version;
    #endregion
}
