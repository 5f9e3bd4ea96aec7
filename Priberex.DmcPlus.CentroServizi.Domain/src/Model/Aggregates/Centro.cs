/*
 * Models a centre bound to a property by id, with its code, name and address, plus optional short
 * name, contacts, ERP name, Google review text and link, and SMS account held as Maybe values. The
 * internal constructor builds a new centre from a Proprieta object, keeps only its Id and raises
 * CentroCreatoEvent. The private constructor assigns the same state without raising anything.
 * ModificaDati overwrites every field at once and raises a switch event when the light-version
 * flag changes. Three single-field setters update email, phone or ERP name alone.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Contracts.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

public class Centro : RaiseEventsAuditedAggregateRoot {
    public Identity IdProprieta { get; private set; }
    public CodiceCentro CodiceCentro { get; private set; }
    public NomeCentro NomeCentro { get; private set; }
    /// <summary>
    /// Optional fields start as Nothing rather than null, so they hold a Maybe even before a
    /// constructor assigns them.
    /// </summary>
    public Maybe<string> NomeBreveCentro { get; private set; } = new Nothing<string>();
    public Recapito Recapito { get; private set; }
    public Maybe<string> Telefono { get; private set; } = new Nothing<string>();
    public Maybe<Email> Email { get; private set; } = new Nothing<Email>();
    public Maybe<string> NomeErp { get; private set; } = new Nothing<string>();
    public bool UsaVersioneLight { get; private set; }
    public Maybe<string> TestoIntroduttivoRecensioniGoogle { get; private set; } = new Nothing<string>();
    public Maybe<string> LinkRecensioniGoogle { get; private set; } = new Nothing<string>();
    public bool EscludiDalleEsportazioni { get; private set; }
    public Maybe<string> AccountSms { get; private set; } = new Nothing<string>();

    /// <summary>
    /// Assigns all state without raising events; the internal constructor chains here, so field
    /// assignment lives in one place.
    /// </summary>
    private Centro(
        Identity id,
        Identity idProprieta,
        CodiceCentro codiceCentro,
        NomeCentro nomeCentro,
        Maybe<string> nomeBreveCentro,
        Recapito recapito,
        Maybe<string> nomeErp,
        Maybe<Email> email,
        Maybe<string> telefono,
        bool usaVersioneLight,
        Maybe<string> testoIntroduttivoRecensioniGoogle,
        Maybe<string> linkRecensioniGoogle,
        Maybe<string> accountSms) : base(id) {
        IdProprieta = idProprieta;
        CodiceCentro = codiceCentro;
        NomeCentro = nomeCentro;
        NomeBreveCentro = nomeBreveCentro;
        Recapito = recapito;
        NomeErp = nomeErp;
        Email = email;
        Telefono = telefono;
        UsaVersioneLight = usaVersioneLight;
        TestoIntroduttivoRecensioniGoogle = testoIntroduttivoRecensioniGoogle;
        LinkRecensioniGoogle = linkRecensioniGoogle;
        AccountSms = accountSms;
    }

    internal Centro(
        Identity id,
        Proprieta proprieta,
        CodiceCentro codiceCentro,
        NomeCentro nomeCentro,
        Maybe<string> nomeBreveCentro,
        Recapito recapito,
        Maybe<string> nomeErp,
        Maybe<Email> email,
        Maybe<string> telefono,
        bool usaVersioneLight,
        Maybe<string> testoIntroduttivoRecensioniGoogle,
        Maybe<string> linkRecensioniGoogle,
        Maybe<string> accountSms
    ) : this(id,
        proprieta.Id,
        codiceCentro,
        nomeCentro,
        nomeBreveCentro,
        recapito,
        nomeErp,
        email,
        telefono,
        usaVersioneLight,
        testoIntroduttivoRecensioniGoogle,
        linkRecensioniGoogle,
        accountSms) {
        // Raised after the chained constructor has run, so every field is already set when the
        // event is recorded.
        RaiseEvent(new CentroCreatoEvent());
    }

    public override string ToString() {
        // For example, code "C01" with comune "Milano" gives "C01 - Milano".
        return $"{CodiceCentro.Codice} - {Recapito.Comune}";
    }

    public void SetEmail(Email email) {
        // Unlike ModificaDati, these setters take a plain value, wrap it with ToMaybe and change
        // one field without raising an event.
        Email = email.ToMaybe();
    }

    public void SetTelefono(string telefono) {
        Telefono = telefono.ToMaybe();
    }

    public void SetErp(string erp) {
        NomeErp = erp.ToMaybe();
    }

    public void ModificaDati(
        Proprieta proprieta,
        CodiceCentro codiceCentro,
        NomeCentro nomeCentro,
        Maybe<string> nomeBreveCentro,
        Recapito recapito,
        Maybe<string> nomeErp,
        Maybe<Email> email,
        Maybe<string> telefono,
        bool usaVersioneLight,
        Maybe<string> testoIntroduttivoRecensioniGoogle,
        Maybe<string> linkRecensioniGoogle,
        Maybe<string> accountSms) {
        // The stored flag is compared with the new one before the assignment further down
        // overwrites it. false to true raises the standard-to-light event, true to false raises
        // the light-to-standard event, and an unchanged flag raises nothing. On bools the
        // non-short-circuit & gives the same result as &&.
        if (!UsaVersioneLight & usaVersioneLight)
            RaiseEvent(new CentroModificatoDaVersioneStandardAVersioneLightEvent());
        else if (UsaVersioneLight && !usaVersioneLight) {
            RaiseEvent(new CentroModificatoDaVersioneLightAVersioneStandardEvent());
        }

        // As in the constructor, only the Proprieta's Id is kept, not the object. The remaining
        // assignments replace every field, so callers must pass the current values for anything
        // they do not mean to change.
        IdProprieta = proprieta.Id;
        CodiceCentro = codiceCentro;
        NomeCentro = nomeCentro;
        NomeBreveCentro = nomeBreveCentro;
        Recapito = recapito;
        NomeErp = nomeErp;
        Email = email;
        Telefono = telefono;
        UsaVersioneLight = usaVersioneLight;
        TestoIntroduttivoRecensioniGoogle = testoIntroduttivoRecensioniGoogle;
        LinkRecensioniGoogle = linkRecensioniGoogle;
        AccountSms = accountSms;
    }
}
