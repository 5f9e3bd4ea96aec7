/*
 * Models a customer that belongs to one centre and holds either a consumer (B2C) or a business
 * (B2B) registry record, optional CRM and ERP codes with their versions, and a privacy-notice
 * state. Creating a customer or updating its registry record first validates the B2C contact data
 * and then raises a host-notification event with the centre id and the current ERP and CRM
 * versions. Switching between B2C and B2B clears the other record and raises a type-changed event
 * before that. The versioning, code, template and most privacy methods only change state and raise
 * no event.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Contracts.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

public class Cliente : RaiseEventsAuditedAggregateRoot, IGestioneVersioni
{
    public Identity IdProprieta { get; private set; }
    public Identity IdCentro { get; private set; }
    public TipoCliente Tipo { get; private set; }
    /// <summary>
    /// Reads only the record that matches Tipo: B2C gives surname and first name joined by one
    /// space, B2B gives the company name, and an absent record gives an empty string.
    /// </summary>
    public string Nominativo => Tipo == TipoCliente.B2C ? AnagraficaB2C.Match(a => a.Cognome + " " + a.Nome, string.Empty) : AnagraficaB2B.Match(a => a.RagioneSociale, string.Empty);
    /// <summary>
    /// Bind flattens an absent record and an absent phone into one empty result, so the getter
    /// returns an empty string in either case.
    /// </summary>
    public string Cellulare => (Tipo == TipoCliente.B2C ? AnagraficaB2C.Bind(a => a.Cellulare) : AnagraficaB2B.Bind(a => a.Cellulare)).Match(x => x, string.Empty);
    /// <summary>
    /// Returns the address text of the Email value, or an empty string when the record or its email
    /// is absent.
    /// </summary>
    public string Email => (Tipo == TipoCliente.B2C ? AnagraficaB2C.Bind(a => a.Email) : AnagraficaB2B.Bind(a => a.Email)).Match(x => x.IndirizzoEmail, string.Empty);
    public Maybe<CodiceEsterno> CodiceCrm { get; private set; } = new Nothing<CodiceEsterno>();
    public Maybe<CodiceEsterno> CodiceErp { get; private set; } = new Nothing<CodiceEsterno>();
    public Maybe<string> CrmVersion { get; private set; } = new Nothing<string>();
    public Maybe<string> ErpVersion { get; private set; } = new Nothing<string>();
    public Maybe<AnagraficaClienteB2C> AnagraficaB2C { get; private set; } = new Nothing<AnagraficaClienteB2C>();
    public Maybe<AnagraficaClienteB2B> AnagraficaB2B { get; private set; } = new Nothing<AnagraficaClienteB2B>();
    public InformativaPrivacy InformativaPrivacy { get; private set; } = InformativaPrivacy.NonComunicata();
    public Maybe<Identity> IdTemplateMasterCheckPredefinito { get; private set; } = new Nothing<Identity>();

    /// <summary>
    /// Only assigns state. Validation and events happen in the two constructors chained on top of
    /// it.
    /// </summary>
    private Cliente(Identity id, Identity idProprieta, Identity idCentro, TipoCliente tipo, Maybe<AnagraficaClienteB2C> anagraficaB2C, Maybe<AnagraficaClienteB2B> anagraficaB2B) : base(id)
    {
        IdProprieta = idProprieta;
        IdCentro = idCentro;
        Tipo = tipo;
        AnagraficaB2C = anagraficaB2C;
        AnagraficaB2B = anagraficaB2B;
    }

    /// <summary>
    /// Fills the B2C slot and leaves B2B empty, so a new customer holds exactly one record. The
    /// versions are still empty here, so the event raised below carries null versions.
    /// </summary>
    private Cliente(Identity id, Centro centro, TipoCliente tipo, AnagraficaClienteB2C anagraficaB2C, Maybe<CodiceEsterno> crmId, Maybe<CodiceEsterno> erpId) : this(id, centro.IdProprieta, centro.Id, tipo, anagraficaB2C.ToMaybe(), new Nothing<AnagraficaClienteB2B>())
    {
        CodiceCrm = crmId;
        CodiceErp = erpId;
        ValidaAnagrafiche();
        RaiseEventNotificaHost();
    }

    /// <summary>
    /// Mirror of the B2C constructor: fills the B2B slot and leaves B2C empty.
    /// </summary>
    private Cliente(Identity id, Centro centro, TipoCliente tipo, AnagraficaClienteB2B anagraficaB2B, Maybe<CodiceEsterno> crmId, Maybe<CodiceEsterno> erpId) : this(id, centro.IdProprieta, centro.Id, tipo, new Nothing<AnagraficaClienteB2C>(), anagraficaB2B.ToMaybe())
    {
        CodiceCrm = crmId;
        CodiceErp = erpId;
        ValidaAnagrafiche();
        RaiseEventNotificaHost();
    }

    internal Cliente(Identity id, Centro centro, AnagraficaClienteB2C anagraficaB2C) : this(id, centro, TipoCliente.B2C, anagraficaB2C, new Nothing<CodiceEsterno>(), new Nothing<CodiceEsterno>())
    {
    }

    internal Cliente(Identity id, Centro centro, AnagraficaClienteB2B anagraficaB2B) : this(id, centro, TipoCliente.B2B, anagraficaB2B, new Nothing<CodiceEsterno>(), new Nothing<CodiceEsterno>())
    {
    }

    internal Cliente(Identity id, Centro centro, AnagraficaClienteB2C anagraficaB2C, Maybe<CodiceEsterno> crmId, Maybe<CodiceEsterno> erpId) : this(id, centro, TipoCliente.B2C, anagraficaB2C, crmId, erpId)
    {
    }

    internal Cliente(Identity id, Centro centro, AnagraficaClienteB2B anagraficaB2B, Maybe<CodiceEsterno> crmId, Maybe<CodiceEsterno> erpId) : this(id, centro, TipoCliente.B2B, anagraficaB2B, crmId, erpId)
    {
    }

    public void AggiornaB2C(AnagraficaClienteB2C anagraficaB2C)
    {
        // A B2B customer turned into B2C loses its B2B record and raises the type change before
        // the new record is stored and the host is notified.
        if (Tipo == TipoCliente.B2B)
        {
            Tipo = TipoCliente.B2C;
            AnagraficaB2B = new Nothing<AnagraficaClienteB2B>();

            RaiseEvent(new ModificatoTipoClienteEvent());
        }

        AnagraficaB2C = anagraficaB2C.ToMaybe();

        ValidaAnagrafiche();
        RaiseEventNotificaHost();
    }

    public void AggiornaB2B(AnagraficaClienteB2B anagraficaB2B)
    {
        // Mirror of the B2C switch: the B2C record is dropped before the B2B record is stored.
        if (Tipo == TipoCliente.B2C)
        {
            Tipo = TipoCliente.B2B;
            AnagraficaB2C = new Nothing<AnagraficaClienteB2C>();

            RaiseEvent(new ModificatoTipoClienteEvent());
        }

        AnagraficaB2B = anagraficaB2B.ToMaybe();

        ValidaAnagrafiche();
        RaiseEventNotificaHost();
    }

    public void ImpostaTemplateMasterCheckPredefinito(Identity? idTemplateMasterCheck)
    {
        IdTemplateMasterCheckPredefinito = idTemplateMasterCheck.ToMaybe();
    }

    public void RimuoviTemplateMasterCheckPredefinito()
    {
        IdTemplateMasterCheckPredefinito = new Nothing<Identity>();
    }

    /// <summary>
    /// Only stores the values. They reach the host with the next notification or ERP-variation
    /// event.
    /// </summary>
    public void AggiornaVersioning(Maybe<string> crmVersion, Maybe<string> erpVersion)
    {
        CrmVersion = crmVersion;
        ErpVersion = erpVersion;
    }

    public void AggiornaInformativaPrivacy(InformativaPrivacy informativaPrivacy)
    {
        // A NonComunicata answer is ignored without raising anything.
        // AnnullaComunicazioneInformativaPrivacy is the way to reset the notice.
        if (informativaPrivacy.Risposta != TipoRispostaInformativaPrivacy.NonComunicata)
        {
            InformativaPrivacy = informativaPrivacy;
            RaiseEventNotificaHost();
        }
    }

    public void SetCodiceCrm(CodiceEsterno? crmId)
    {
        CodiceCrm = crmId.ToMaybe();
    }

    public void SetCodiceErp(CodiceEsterno? erpId)
    {
        CodiceErp = erpId.ToMaybe();
    }

    public void Aggrega(IEnumerable<CodiceEsterno> codiciEsterni)
    {
        // ToList reads the codes once, so the event keeps only the code strings as they were at
        // this call.
        var eventoAggregazione = new ClienteAggregatoEvent(codiciEsterni.Select(c => c.Codice).ToList());
        RaiseEvent(eventoAggregazione);
    }

    public void VariatoDaErp()
    {
        RaiseEventVariatoDaErp();
    }

    private void ValidaAnagrafiche()
    {
        // Errors go through the notification context and are not returned. Only a B2C record is
        // checked, and B2B records pass unchecked.
        var notificationHandler = new ClienteErrorNotificationHandler();

        using (var context = notificationHandler.CreateContext())
        {
            AnagraficaB2C.IfHasValueDo(a =>
            {
                if (a.Cellulare is Nothing<string> && a.Email is Nothing<Email>)
                {
                    notificationHandler.HandleCellulare_O_EmailObbligatori(context);
                }
            });
        }
    }

    public void AccettaInformativaPrivacy(string firma)
    {
        // If the notice is not yet accepted, it is accepted and dated with the local current day.
        // If it is already accepted with signature "A", calling with "B" renews it with "B", and
        // calling again with "B" changes nothing. A missing stored signature compares as an empty
        // string.
        if (InformativaPrivacy.Risposta != TipoRispostaInformativaPrivacy.Accettata)
        {
            InformativaPrivacy = InformativaPrivacy.Accettata(LocalDate.FromDateTime(DateTime.Today), firma);
        }
        else
        {
            if (InformativaPrivacy.Firma.Match(f => f, string.Empty) != firma)
            {
                RinnovaAccettazioneInformativaPrivacy(firma);
            }
        }
    }

    public void RinnovaAccettazioneInformativaPrivacy(string firma)
    {
        // Does nothing unless the notice is already accepted. When it is, the date and signature
        // are both replaced.
        if (InformativaPrivacy.Risposta == TipoRispostaInformativaPrivacy.Accettata)
        {
            InformativaPrivacy = InformativaPrivacy.Accettata(LocalDate.FromDateTime(DateTime.Today), firma);
        }
    }

    public void NonAccettaInformativaPrivacy(Maybe<string> firma)
    {
        InformativaPrivacy = InformativaPrivacy.NonAccettata(firma);
    }

    public void AnnullaComunicazioneInformativaPrivacy()
    {
        InformativaPrivacy = InformativaPrivacy.NonComunicata();
    }

    private void RaiseEventNotificaHost()
    {
        // Absent versions are sent as null, so the event never holds an optional wrapper.
        var eventoNotificaHost = new ClienteNotificaHostEvent(IdCentro.Value, ErpVersion.Match(x => x, () => (string?)null), CrmVersion.Match(x => x, () => (string?)null));

        RaiseEvent(eventoNotificaHost);
    }

    private void RaiseEventVariatoDaErp()
    {
        var eventoVariatoDaErp = new ClienteVariatoDaErpEvent(IdCentro.Value, ErpVersion.Match(x => x, () => (string?)null), CrmVersion.Match(x => x, () => (string?)null));

        RaiseEvent(eventoVariatoDaErp);
    }

    /// <summary>
    /// Maps the versioning interface onto the identity and version that the aggregate base class
    /// already keeps.
    /// </summary>
    Identity IGestioneVersioni.Id => Id;
    ulong IGestioneVersioni.Version => Version;

    private class ClienteErrorNotificationHandler: ErrorNotificationHandler
    {
        internal void HandleCellulare_O_EmailObbligatori(IErrorNotificationContext context)
        {
            // Records an Error-severity message with code CL-01 and the class name as its source.
            // The text comes from the Cliente resources.
            context.AddError(new Message(MessageSeverity.Error, nameof(Cliente), "CL-01", Resources.Cliente.CL_01));
        }
    }
}
