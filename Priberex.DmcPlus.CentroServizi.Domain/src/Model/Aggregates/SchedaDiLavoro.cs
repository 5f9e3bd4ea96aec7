/*
 * Holds one work sheet: the customer, the vehicle, the appointment, the inspection, notes, tyres
 * and jobs, plus employee signatures for the first save and for moves between states. Each mutator
 * assigns private-set properties and then calls RaiseEventNotificaHost. Overloads that take an
 * Addetto also record FirmaPrimoSalvataggio, but only if it is still empty, so the first employee
 * to touch the sheet is kept. The constructors chain into a private one that stores the
 * identities; when the centre uses the light version, they call SpostaInVeicoliDaFare right away.
 * Setting a customer clears the vehicle, tyres and jobs, while setting a vehicle takes the
 * customer from the vehicle.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Contracts.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates
{
    public partial class SchedaDiLavoro : RaiseEventsAuditedAggregateRoot, IGestioneVersioni
    {
        public bool OrigineErp { get; private set; }

        public Identity IdCentro { get; private set; }

        public Identity IdCliente { get; private set; }

        public TipoCliente TipoCliente { get; private set; }

        public Identity IdTemplateMasterCheck { get; private set; }

        public bool InformativaPrivacyComunicata { get; private set; }

        public bool Vendita { get; private set; }

        public bool VenditaGestita { get; private set; }

        public bool CambioStagionale { get; private set; }

        public bool CambioStagionaleGestito { get; private set; }

        public bool LavoriEPneumaticiInSolaLettura { get; private set; }

        /// <summary>
        /// A new sheet starts in Inserita; none of the mutators in this file assign Stato directly.
        /// </summary>
        public StatoSchedaDiLavoro Stato { get; private set; } = StatoSchedaDiLavoro.Inserita;

        /// <summary>
        /// Optional values start as Maybe.Nothing rather than null, so readers can test for
        /// presence without null checks.
        /// </summary>
        public Maybe<LocalDateTime> DataTermine { get; private set; } = Maybe.Nothing<LocalDateTime>();

        public Maybe<CodiceEsterno> CodiceCrm { get; private set; } = Maybe.Nothing<CodiceEsterno>();

        public Maybe<CodiceEsterno> CodiceErp { get; private set; } = Maybe.Nothing<CodiceEsterno>();

        public Maybe<string> CrmVersion { get; private set; } = Maybe.Nothing<string>();

        public Maybe<string> ErpVersion { get; private set; } = Maybe.Nothing<string>();

        /// <summary>
        /// Filled once, by the Addetto-taking constructor or by the first Addetto-taking mutator;
        /// later calls skip it through IfHasNotValueDo.
        /// </summary>
        public Maybe<FirmaAddetto> FirmaPrimoSalvataggio { get; private set; } = Maybe.Nothing<FirmaAddetto>();

        public Maybe<FirmaAddetto> FirmaSpostamentoInVeicoliDaFare { get; private set; } = Maybe.Nothing<FirmaAddetto>();

        public Maybe<FirmaAddetto> FirmaSpostamentoInConsegna { get; private set; } = Maybe.Nothing<FirmaAddetto>();

        public Maybe<FirmaAddetto> FirmaSpostamentoInTerminati { get; private set; } = Maybe.Nothing<FirmaAddetto>();

        public Maybe<Identity> IdVeicolo { get; private set; } = Maybe.Nothing<Identity>();

        public Maybe<TipoVeicolo> TipoVeicolo { get; private set; } = Maybe.Nothing<TipoVeicolo>();

        public Maybe<Appuntamento> Appuntamento { get; private set; } = Maybe.Nothing<Appuntamento>();

        public Maybe<IspezioneVeicolo> IspezioneVeicolo { get; private set; } = Maybe.Nothing<IspezioneVeicolo>();

        public Maybe<YearMonth> DataProssimaRevisione { get; private set; } = Maybe.Nothing<YearMonth>();

        public Maybe<Kilometri> KilometriAttuali { get; private set; } = Maybe.Nothing<Kilometri>();

        public Maybe<Note> NoteInterne { get; private set; } = Maybe.Nothing<Note>();

        public Maybe<Note> NoteCliente { get; private set; } = Maybe.Nothing<Note>();

        public Maybe<string> NumeroChiave { get; private set; } = Maybe.Nothing<string>();

        public Maybe<AccettazioneLavori> AccettazioneLavori { get; private set; } = Maybe.Nothing<AccettazioneLavori>();

        /// <summary>
        /// Only the constructors set this, and only when the Centro has UsaVersioneLight.
        /// </summary>
        public bool VersioneLight { get; private set; } = false;

        /// <summary>
        /// Lavori exposes this same list typed as read-only, so callers see later changes and no
        /// copy is made.
        /// </summary>
        private readonly List<Lavoro> lavori = new List<Lavoro>();

        public IReadOnlyCollection<Lavoro> Lavori => lavori;

        private readonly List<LavoroAggiuntoDalTecnico> lavoriAggiuntiDalTecnico = new List<LavoroAggiuntoDalTecnico>();

        public IReadOnlyCollection<LavoroAggiuntoDalTecnico> LavoriAggiuntiDalTecnico =>
            lavoriAggiuntiDalTecnico;

        private readonly List<LavoroAddizionale> lavoriAddizionali = new List<LavoroAddizionale>();

        public IReadOnlyCollection<LavoroAddizionale> LavoriAddizionali => lavoriAddizionali;

        private readonly List<PneumaticoInUso> pneumaticiInUso = new List<PneumaticoInUso>();

        /// <summary>
        /// A new list is sorted by Posizione.Ordinamento on every access, so the result is a
        /// snapshot that later changes don't reach. OrderBy is stable, so tyres with equal
        /// Ordinamento keep their insertion order.
        /// </summary>
        public IReadOnlyCollection<PneumaticoInUso> PneumaticiInUso => pneumaticiInUso
            .OrderBy(x => x.Posizione.Ordinamento)
            .ToList();

        private readonly List<PneumaticoSmontato> pneumaticiSmontati = new List<PneumaticoSmontato>();

        public IReadOnlyCollection<PneumaticoSmontato> PneumaticiSmontati => pneumaticiSmontati
            .OrderBy(x => x.Posizione.Ordinamento)
            .ToList();

        private readonly List<PneumaticoVenduto> pneumaticiVenduti = new List<PneumaticoVenduto>();

        public IReadOnlyCollection<PneumaticoVenduto> PneumaticiVenduti => pneumaticiVenduti;

        private readonly List<PneumaticoInDeposito> pneumaticiInDeposito = new List<PneumaticoInDeposito>();

        public IReadOnlyCollection<PneumaticoInDeposito> PneumaticiInDeposito => pneumaticiInDeposito;

        private readonly List<ProblemaRilevato> problemiRilevati = new List<ProblemaRilevato>();

        public IReadOnlyCollection<ProblemaRilevato> ProblemiRilevati => problemiRilevati;

        /// <summary>
        /// The whole list is replaced on every assignment. ToImmutableList copies the incoming
        /// sequence, so later changes to the caller's collection don't reach the sheet.
        /// </summary>
        public ImmutableList<ConfigurazioneNotificaSms> ConfigurazioniNotificheSms { get; private set; } =
            ImmutableList<ConfigurazioneNotificaSms>.Empty;

        /// <summary>
        /// Stores only the identities and the ERP-origin flag, and raises no event; every other
        /// constructor chains through here.
        /// </summary>
        private SchedaDiLavoro(Identity id, Identity idCentro, Identity idCliente, Identity idTemplateMasterCheck, TipoCliente tipoCliente, bool origineErp) : base(id)
        {
            IdCentro = idCentro;
            IdCliente = idCliente;
            IdTemplateMasterCheck = idTemplateMasterCheck;
            TipoCliente = tipoCliente;
            OrigineErp = origineErp;
        }

        #region Costruttori

        /// <summary>
        /// Builds a sheet for a customer with no vehicle. IdVeicolo and TipoVeicolo stay Nothing
        /// until ImpostaVeicolo is called.
        /// </summary>
        internal SchedaDiLavoro(Identity id, Centro centro, Cliente cliente, TemplateMasterCheck templateMasterCheck, bool origineErp,
            IEnumerable<ConfigurazioneNotificaSms> configurazioniNotificheSms) : this(
            id, centro.Id, cliente.Id, templateMasterCheck.Id, cliente.Tipo, origineErp)
        {
            ConfigurazioniNotificheSms = configurazioniNotificheSms.ToImmutableList();
            InformativaPrivacyComunicata = cliente.InformativaPrivacy.Comunicata;

            if (centro.UsaVersioneLight)
            {
                VersioneLight = true;
                // This overload gets no Addetto, so no move signature is set here; the
                // Addetto-taking constructor below fills it in afterwards.
                SpostaInVeicoliDaFare();
            }

            // Raised last, after the light-version move, so the notification reflects the final
            // constructed state.
            RaiseEventNotificaHost();
        }

        /// <summary>
        /// The chained constructor runs first, including any light-version move. The first-save
        /// signature is assigned afterwards and unconditionally, and so is the move signature in the
        /// light version.
        /// </summary>
        internal SchedaDiLavoro(Identity id, Centro centro, Cliente cliente, Addetto addetto,
            TemplateMasterCheck templateMasterCheck, bool origineErp,
            IEnumerable<ConfigurazioneNotificaSms> configurazioniNotificheSms) : this(id, centro, cliente, templateMasterCheck, origineErp, configurazioniNotificheSms)
        {
            FirmaPrimoSalvataggio = FirmaAddetto.Firma(addetto).ToMaybe();
            if (VersioneLight)
                FirmaSpostamentoInVeicoliDaFare = FirmaAddetto.Firma(addetto).ToMaybe();
        }

        /// <summary>
        /// The customer identity and type come from the vehicle, not from the Cliente argument. The
        /// Cliente only supplies the privacy flag through ImpostaVeicolo.
        /// </summary>
        internal SchedaDiLavoro(Identity id, Centro centro, Veicolo veicolo, Cliente cliente,
            Addetto addetto, TemplateMasterCheck templateMasterCheck, bool origineErp,
            IEnumerable<ConfigurazioneNotificaSms> configurazioniNotificheSms) : this(
            id, centro.Id, veicolo.IdCliente, templateMasterCheck.Id, veicolo.TipoCliente, origineErp)
        {
            ConfigurazioniNotificheSms = configurazioniNotificheSms.ToImmutableList();

            // The Addetto overload of ImpostaVeicolo sets FirmaPrimoSalvataggio, because it is
            // still Nothing here. It also raises its own host notification, so this constructor
            // raises two, plus the tyre-retrieval event when OrigineErp is false.
            ImpostaVeicolo(veicolo, cliente, addetto);

            if (centro.UsaVersioneLight)
            {
                VersioneLight = true;
                // Unlike the customer-only constructor, the Addetto is at hand here, so it is
                // passed into the move.
                SpostaInVeicoliDaFare(addetto);
            }

            RaiseEventNotificaHost();
        }

        #endregion

        #region Appuntamenti

        /// <summary>
        /// Replaces the appointment outright and leaves Stato and the signatures untouched.
        /// </summary>
        public void AggiornaAppuntamento(Appuntamento appuntamento)
        {
            Appuntamento = appuntamento.ToMaybe();
            RaiseEventNotificaHost();
        }

        public void AggiornaAppuntamento(Appuntamento appuntamento, Addetto addetto)
        {
            AggiornaAppuntamento(appuntamento);
            FirmaPrimoSalvataggio.IfHasNotValueDo(() => FirmaPrimoSalvataggio = FirmaAddetto.Firma(addetto).ToMaybe());
        }

        /// <summary>
        /// Null, empty or whitespace-only input becomes Nothing. For example, "  " clears the key
        /// and "A12" stores "A12". No notification is raised.
        /// </summary>
        public void ImpostaNumeroChiave(string numeroChiave) =>
            NumeroChiave = string.IsNullOrWhiteSpace(numeroChiave) ? Maybe.Nothing<string>() : numeroChiave.ToMaybe();

        /// <summary>
        /// Only the appointment is cleared; Stato is not assigned here.
        /// </summary>
        public void CancellaAppuntamento(Addetto addetto)
        {
            //  quando si cancella l'appuntamento rimane in INSERITA
            Appuntamento = Maybe.Nothing<Appuntamento>();

            FirmaPrimoSalvataggio.IfHasNotValueDo(() => FirmaPrimoSalvataggio = FirmaAddetto.Firma(addetto).ToMaybe());

            RaiseEventNotificaHost();
        }

        #endregion

        #region Cliente

        /// <summary>
        /// Refreshes customer data without resetting the vehicle, tyres or jobs; use ImpostaCliente
        /// to switch to another customer.
        /// </summary>
        public void AggiornaCliente(Cliente cliente)
        {
            IdCliente = cliente.Id;
            TipoCliente = cliente.Tipo;
            InformativaPrivacyComunicata = cliente.InformativaPrivacy.Comunicata;

            RaiseEventNotificaHost();
        }

        /// <summary>
        /// Switching customer drops everything tied to the previous vehicle: the vehicle itself,
        /// every tyre list, the jobs and the sale and seasonal-change flags.
        /// LavoriAggiuntiDalTecnico, ProblemiRilevati, the kilometres and the inspection are left
        /// as they were.
        /// </summary>
        public void ImpostaCliente(Cliente cliente, Addetto addetto)
        {
            IdCliente = cliente.Id;
            TipoCliente = cliente.Tipo;

            IdVeicolo = Maybe.Nothing<Identity>();
            TipoVeicolo = Maybe.Nothing<TipoVeicolo>();
            InformativaPrivacyComunicata = cliente.InformativaPrivacy.Comunicata;

            pneumaticiVenduti.Clear();
            pneumaticiInUso.Clear();
            pneumaticiSmontati.Clear();
            pneumaticiInDeposito.Clear();
            lavori.Clear();
            lavoriAddizionali.Clear();

            Vendita = false;
            VenditaGestita = false;
            CambioStagionale = false;
            CambioStagionaleGestito = false;

            FirmaPrimoSalvataggio.IfHasNotValueDo(() => FirmaPrimoSalvataggio = FirmaAddetto.Firma(addetto).ToMaybe());

            RaiseEventNotificaHost();
        }

        #endregion

        #region Veicolo

        /// <summary>
        /// IdCliente and TipoCliente are overwritten from the vehicle, so the sheet follows the
        /// vehicle's owner. The Cliente argument only provides InformativaPrivacyComunicata.
        /// </summary>
        public void ImpostaVeicolo(Veicolo veicolo, Cliente cliente)
        {
            IdVeicolo = veicolo.Id.ToMaybe();
            TipoVeicolo = veicolo.Tipo.ToMaybe();
            IdCliente = veicolo.IdCliente;
            TipoCliente = veicolo.TipoCliente;
            InformativaPrivacyComunicata = cliente.InformativaPrivacy.Comunicata;

            // Bind yields Nothing when the vehicle has no Informazioni or the field is empty,
            // which also wipes any value set earlier.
            KilometriAttuali = veicolo.Informazioni.Bind(x => x.KilometriAttuali);
            DataProssimaRevisione = veicolo.Informazioni.Bind(x => x.DataProssimaRevisione);

            // Sheets that came from the ERP raise no tyre-retrieval request.
            if (OrigineErp == false)
                RaiseEvent(new RichiestoRecuperoPneumaticiDepositoEvent());

            RaiseEventNotificaHost();
        }

        public void ImpostaVeicolo(Veicolo veicolo, Cliente cliente, Addetto addetto)
        {
            ImpostaVeicolo(veicolo, cliente);
            FirmaPrimoSalvataggio.IfHasNotValueDo(() => FirmaPrimoSalvataggio = FirmaAddetto.Firma(addetto).ToMaybe());
        }

        #endregion

        #region IspezioneVeicolo

        public void AggiornaIspezioneVeicolo(IspezioneVeicolo ispezioneVeicolo, Addetto addetto)
        {
            IspezioneVeicolo = ispezioneVeicolo.ToMaybe();

            FirmaPrimoSalvataggio.IfHasNotValueDo(() => FirmaPrimoSalvataggio = FirmaAddetto.Firma(addetto).ToMaybe());

            RaiseEventNotificaHost();
        }

        /// <summary>
        /// Sets the inspection without recording a signature and without raising a host
        /// notification.
        /// </summary>
        public void AggiornaIspezioneVeicoloInternal(IspezioneVeicolo ispezioneVeicolo) =>
            IspezioneVeicolo = ispezioneVeicolo.ToMaybe();

        #endregion

        #region Note

        public void AggiornaNoteInterne(Maybe<Note> note)
        {
            NoteInterne = note;
            RaiseEventNotificaHost();
        }

        /// <summary>
        /// The filter is lazy over the live list, so it reflects the contents when it is
        /// enumerated. Changing pneumaticiVenduti while enumerating throws
        /// InvalidOperationException.
        /// </summary>
        public IEnumerable<PneumaticoVenduto> PneumaticiVendutiLavoro(Lavoro lavoro) => 
            pneumaticiVenduti.Where(x => x.IdLavoro == lavoro.Id);

        #endregion

        #region Note cliente

        public void AggiornaNoteCliente(Maybe<Note> note)
        {
            NoteCliente = note;
            RaiseEventNotificaHost();
        }

        public void AggiornaNoteCliente(Maybe<Note> note, Addetto addetto)
        {
            AggiornaNoteCliente(note);
            FirmaPrimoSalvataggio.IfHasNotValueDo(() => FirmaPrimoSalvataggio = FirmaAddetto.Firma(addetto).ToMaybe());
        }

        #endregion

        #region ConfigurazioneNotificheSms

        /// <summary>
        /// Replaces the configuration without raising a host notification, unlike the other
        /// setters.
        /// </summary>
        public void ImpostaConfigurazioniNotificheSms(IEnumerable<ConfigurazioneNotificaSms> configurazioniNotificheSms) => 
            ConfigurazioniNotificheSms = configurazioniNotificheSms.ToImmutableList();

        #endregion

        #region Crm

        /// <summary>
        /// Each call overwrites the previous code; neither setter raises an event.
        /// </summary>
        public void SetCodiceCrm(CodiceEsterno crmId) => CodiceCrm = crmId.ToMaybe();

        public void SetCodiceErp(CodiceEsterno erpId) => CodiceErp = erpId.ToMaybe();

        #endregion
    }
}
