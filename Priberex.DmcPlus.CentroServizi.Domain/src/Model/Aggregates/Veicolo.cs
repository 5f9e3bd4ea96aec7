/*
 * Veicolo is an aggregate that links a vehicle to its ownership, centre and client by identity,
 * and holds its plate. It also carries optional external codes, ERP/CRM version strings, technical
 * details, a driver and a manager. Most mutators change state and then raise a
 * VeicoloNotificaHostEvent. That event reads the centre id and the current ERP/CRM versions when
 * it is raised, so a call to AggiornaVersioning must come before a mutator if that mutator's event
 * is to carry the new versions. SetCodiceCrm, SetCodiceErp and AggiornaVersioning raise no event.
 * Type changes, aggregation and ERP variation raise their own dedicated events.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Contracts.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

/// <summary>
/// IGestioneVersioni is implemented explicitly at the bottom of the class by forwarding the base Id
/// and Version.
/// </summary>
public class Veicolo : RaiseEventsAuditedAggregateRoot, IGestioneVersioni
{
    public Identity IdProprieta { get; private set; }

    public Identity IdCentro { get; private set; }

    public TipoVeicolo Tipo { get; private set; }

    public Identity IdCliente { get; private set; }

    public TipoCliente TipoCliente { get; private set; }

    public Targa Targa { get; private set; }

    public Maybe<CodiceEsterno> CodiceCrm { get; private set; } = new Nothing<CodiceEsterno>();

    public Maybe<CodiceEsterno> CodiceErp { get; private set; } = new Nothing<CodiceEsterno>();

    public Maybe<string> CrmVersion { get; private set; } = new Nothing<string>();

    public Maybe<string> ErpVersion { get; private set; } = new Nothing<string>();

    public Maybe<InformazioniVeicolo> Informazioni { get; private set; } = new Nothing<InformazioniVeicolo>();

    public Maybe<AnagraficaPersona> Driver { get; private set; } = new Nothing<AnagraficaPersona>();

    public Maybe<AnagraficaGestore> Gestore { get; private set; } = new Nothing<AnagraficaGestore>();

    /// <summary>
    /// Only assigns fields and raises nothing; the internal constructor chains to it and then adds
    /// the notification.
    /// </summary>
    private Veicolo(Identity id, Identity idProprieta, Identity idCentro, TipoVeicolo tipo, Identity idCliente, TipoCliente tipoCliente, Targa targa)
        : base(id)
    {
        IdProprieta = idProprieta;
        IdCentro = idCentro;
        Tipo = tipo;
        IdCliente = idCliente;
        TipoCliente = tipoCliente;
        Targa = targa;
    }

    /// <summary>
    /// Ownership and centre ids are taken from the Centro, and client id and type from the Cliente.
    /// Both version fields are still Nothing here, so the creation event carries null for ERP and
    /// CRM.
    /// </summary>
    internal Veicolo(Identity id, Centro centro, TipoVeicolo tipo, Cliente cliente, Targa targa)
        : this(id, centro.IdProprieta, centro.Id, tipo, cliente.Id, cliente.Tipo, targa)
    {
        RaiseEventNotificaHost();
    }

    #region Metodi

    public void AggiornaGestore(AnagraficaGestore gestore)
    {
        Gestore = gestore.ToMaybe();
        RaiseEventNotificaHost();
    }

    public void AggiornaDriver(AnagraficaPersona driver)
    {
        Driver = driver.ToMaybe();
        RaiseEventNotificaHost();
    }

    public void AggiornaInformazioni(Maybe<TipoAlimentazione> tipoAlimentazione, Maybe<string> marca, Maybe<string> modello, Maybe<string> motorizzazione, Maybe<string> numeroTelaio, Maybe<int> cilindrata, Maybe<NodaTime.YearMonth> dataProssimaRevisione, Maybe<Kilometri> kilometriAttuali, Maybe<NodaTime.YearMonth> dataImmatricolazione, Maybe<Kilometri> kilometriPercorrenzaAnnui, Maybe<IntervalloTagliando> intervalloTagliando, Maybe<bool> richiamiPerLeInversioni, Maybe<bool> valvoleElettronicheTpms, Maybe<PosizioneBulloneAntifurto> posizioneBulloneAntifurto, Maybe<LivelloConsumoPneumaticiFreni> livelloConsumoPneumaticiFreni)
    {
        // If details exist they are updated, otherwise new details are built from the same values;
        // tipoAlimentazione is reduced to its Id. In both branches a missing bullone position
        // becomes NonApplicabile and a missing consumption level becomes Medio. An existing
        // non-default value is therefore reset whenever the caller passes Nothing.
        Informazioni = Informazioni.Match(x => x.Aggiorna(tipoAlimentazione.Select(a => a.Id), marca, modello, motorizzazione, numeroTelaio, cilindrata, dataProssimaRevisione, kilometriAttuali, dataImmatricolazione, kilometriPercorrenzaAnnui, intervalloTagliando, richiamiPerLeInversioni, valvoleElettronicheTpms, posizioneBulloneAntifurto.Else(PosizioneBulloneAntifurto.NonApplicabile), livelloConsumoPneumaticiFreni.Else(LivelloConsumoPneumaticiFreni.Medio)), new InformazioniVeicolo(tipoAlimentazione.Select(x => x.Id), marca, modello, motorizzazione, numeroTelaio, cilindrata, dataProssimaRevisione, kilometriAttuali, dataImmatricolazione, kilometriPercorrenzaAnnui, intervalloTagliando, richiamiPerLeInversioni, valvoleElettronicheTpms, posizioneBulloneAntifurto.Else(PosizioneBulloneAntifurto.NonApplicabile), livelloConsumoPneumaticiFreni.Else(LivelloConsumoPneumaticiFreni.Medio)))
            .ToMaybe();

        RaiseEventNotificaHost();
    }

    public void AggiornaInformazioniSenzaReimpostareValoriVuoti(Maybe<TipoAlimentazione> tipoAlimentazione, Maybe<string> alimentazione, Maybe<string> marca, Maybe<string> modello, Maybe<string> motorizzazione, Maybe<string> numeroTelaio, Maybe<int> cilindrata, Maybe<NodaTime.YearMonth> dataProssimaRevisione, Maybe<Kilometri> kilometriAttuali, Maybe<NodaTime.YearMonth> dataImmatricolazione, Maybe<Kilometri> kilometriPercorrenzaAnnui, Maybe<IntervalloTagliando> intervalloTagliando, Maybe<bool> richiamiPerLeInversioni, Maybe<bool> valvoleElettronicheTpms, Maybe<PosizioneBulloneAntifurto> posizioneBulloneAntifurto, Maybe<LivelloConsumoPneumaticiFreni> livelloConsumoPneumaticiFreni)
    {
        // Unlike AggiornaInformazioni, a missing bullone position or consumption level falls back
        // to the existing detail's own value. For example, if the existing level is not Medio and
        // Nothing is passed, that level is kept. The alimentazione string reaches only the update
        // branch; new details are built without it.
        Informazioni = Informazioni.Match(x => x.AggiornaSenzaReimpostareValoriVuoti(tipoAlimentazione.Select(a => a.Id), alimentazione, marca, modello, motorizzazione, numeroTelaio, cilindrata, dataProssimaRevisione, kilometriAttuali, dataImmatricolazione, kilometriPercorrenzaAnnui, intervalloTagliando, richiamiPerLeInversioni, valvoleElettronicheTpms, posizioneBulloneAntifurto.Else(x.PosizioneBulloneAntifurto), livelloConsumoPneumaticiFreni.Else(x.LivelloConsumoPneumaticiFreni)), new InformazioniVeicolo(tipoAlimentazione.Select(x => x.Id), marca, modello, motorizzazione, numeroTelaio, cilindrata, dataProssimaRevisione, kilometriAttuali, dataImmatricolazione, kilometriPercorrenzaAnnui, intervalloTagliando, richiamiPerLeInversioni, valvoleElettronicheTpms, posizioneBulloneAntifurto.Else(PosizioneBulloneAntifurto.NonApplicabile), livelloConsumoPneumaticiFreni.Else(LivelloConsumoPneumaticiFreni.Medio)))
            .ToMaybe();

        RaiseEventNotificaHost();
    }

    public void SetCodiceCrm(CodiceEsterno crmId)
    {
        // No event is raised, so the host hears of the new code only with the next notifying call.
        CodiceCrm = crmId.ToMaybe();
    }

    public void SetCodiceErp(CodiceEsterno erpId)
    {
        CodiceErp = erpId.ToMaybe();
    }

    public void AggiornaTipoVeicolo(TipoVeicolo tipoVeicolo)
    {
        // The event is raised only on an actual change, and this method does not notify the host
        // itself.
        if (Tipo != tipoVeicolo)
        {
            Tipo = tipoVeicolo;
            RaiseEvent(new ModificatoTipoVeicoloEvent());
        }
    }

    public void AggiornaVeicolo(Targa targa, Cliente cliente)
    {
        Targa = targa;
        // AggiornaCliente raises its own host notification, so one call here yields two
        // VeicoloNotificaHostEvent instances.
        AggiornaCliente(cliente);

        RaiseEventNotificaHost();
    }

    public void AggiornaVeicolo(TipoVeicolo tipoVeicolo, Targa targa, Cliente cliente)
    {
        // Any ModificatoTipoVeicoloEvent is raised before the two host notifications from the
        // overload.
        AggiornaTipoVeicolo(tipoVeicolo);
        AggiornaVeicolo(targa, cliente);
    }

    public void AggiornaCliente(Cliente cliente)
    {
        IdCliente = cliente.Id;
        TipoCliente = cliente.Tipo;

        RaiseEventNotificaHost();
    }

    public void Aggrega(IEnumerable<CodiceEsterno> codiciEsterni)
    {
        // The codes are copied into a list when the event is built; an empty sequence gives an
        // event with an empty list, and a null sequence makes Select throw.
        VeicoloAggregatoEvent evento = new(codiciEsterni.Select(c => c.Codice).ToList());
        RaiseEvent(evento);
    }

    public void AggiornaVersioning(Maybe<string> crmVersion, Maybe<string> erpVersion)
    {
        // Both values are replaced even when Nothing is passed, which clears a previously stored
        // version; no event is raised.
        CrmVersion = crmVersion;
        ErpVersion = erpVersion;
    }

    public void AggiornaChilometriAttuali(Kilometri chilometri)
    {
        // Existing details are updated through AggiornaChilometri. Without existing details, new
        // details are created with only the current kilometres set and the same defaults for
        // position and consumption level.
        Informazioni = Informazioni
            .Match(x => x
                .AggiornaChilometri(chilometri)
                .ToMaybe(),
                new InformazioniVeicolo(new Nothing<Identity>(), new Nothing<string>(), new Nothing<string>(), new Nothing<string>(), new Nothing<string>(), new Nothing<int>(), new Nothing<NodaTime.YearMonth>(), chilometri.ToMaybe(), new Nothing<NodaTime.YearMonth>(), new Nothing<Kilometri>(), new Nothing<IntervalloTagliando>(), new Nothing<bool>(), new Nothing<bool>(), PosizioneBulloneAntifurto.NonApplicabile, LivelloConsumoPneumaticiFreni.Medio)
                    .ToMaybe());

        RaiseEventNotificaHost();
    }

    public void VariatoDaErp()
    {
        RaiseEventVariatoDaErp();
    }

    #endregion

    #region Private methods

    private void RaiseEventNotificaHost()
    {
        // Absent versions become null in the event payload.
        VeicoloNotificaHostEvent evento = new(IdCentro.Value, ErpVersion.Match(x => x, () => null), CrmVersion.Match(x => x, () => null));
        RaiseEvent(evento);
    }

    private void RaiseEventVariatoDaErp()
    {
        // Same payload as the host notification, but as a distinct event type, so handlers can
        // tell ERP-originated changes apart.
        VeicoloVariatoDaErpEvent evento = new(IdCentro.Value, ErpVersion.Match(x => x, () => null), CrmVersion.Match(x => x, () => null));
        RaiseEvent(evento);
    }

    #endregion

    #region IGestioneVersioni

    Identity IGestioneVersioni.Id { get => Id; }

    ulong IGestioneVersioni.Version { get => Version; }

    #endregion
}
