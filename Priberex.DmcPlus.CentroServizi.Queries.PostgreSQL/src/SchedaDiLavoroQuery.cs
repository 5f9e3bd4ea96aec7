/*
 * Loads a work sheet aggregate and turns it into read models for the appointment, the vehicle
 * inspection, the jobs, the tyres, the customer notes, the privacy signature and the job
 * acceptance. SchedaDiLavoroByIdAsync is the single loading point used by the public async
 * methods: it reads the root, explicitly loads its eight child collections and then detaches it
 * from the context. The projection helpers work only on that in-memory aggregate.
 * DettaglioSchedaDiLavoroAsync also combines data from the injected customer, vehicle and template
 * queries and from the system configuration repository.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using NodaTime;
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public partial class SchedaDiLavoroQuery : EFAggregateRootQuery<SchedaDiLavoro>, ISchedaDiLavoroQuery
{
    #region Private fields
    /// <summary>
    /// Customer query, used for B2C/B2B details, for the privacy acceptance behind the signature,
    /// and for contacts in the job acceptance.
    /// </summary>
    private readonly IClienteQuery clienteQuery;
    /// <summary>
    /// Vehicle query, used for the vehicle detail and, for B2B customers, the driver's phone and
    /// email.
    /// </summary>
    private readonly IVeicoloQuery veicoloQuery;
    private readonly ITemplateMasterCheckQuery templateMasterCheckQuery;
    /// <summary>
    /// Injected and stored, but no method shown here reads it.
    /// </summary>
    private readonly ISchedaDiLavoroViewQuery schedaDiLavoroViewQuery;
    /// <summary>
    /// Source of the system configuration, which the appointment projection needs for the
    /// per-notification "delayed sending allowed" flag.
    /// </summary>
    private readonly IConfigurazioneSistemaRepository configurazioneSistemaRepository;
    /// <summary>
    /// Kept alongside the base class copy because SchedaDiLavoroByIdAsync uses it directly for the
    /// DbSet and the entry-level collection loads.
    /// </summary>
    private readonly IDbContextAccess dbContextAccess;
    #endregion Private fields

    public SchedaDiLavoroQuery(
        IClienteQuery clienteQuery,
        IVeicoloQuery veicoloQuery,
        ITemplateMasterCheckQuery templateMasterCheckQuery,
        ISchedaDiLavoroViewQuery schedaDiLavoroViewQuery,
        IConfigurazioneSistemaRepository configurazioneSistemaRepository,
        IDbContextAccess dbContextAccess) : base(dbContextAccess)
    {
        // The constructor only stores its dependencies and does no work, so any of them may be
        // null until a method actually uses it.
        this.clienteQuery = clienteQuery;
        this.veicoloQuery = veicoloQuery;
        this.templateMasterCheckQuery = templateMasterCheckQuery;
        this.schedaDiLavoroViewQuery = schedaDiLavoroViewQuery;
        this.configurazioneSistemaRepository = configurazioneSistemaRepository;
        this.dbContextAccess = dbContextAccess;
    }
    /// <summary>
    /// Builds the full work sheet view and returns Nothing when the sheet or the system
    /// configuration is missing. A missing customer, template or vehicle does not cause Nothing;
    /// that part is left null in the result instead.
    /// </summary>
    public async Task<Maybe<DettaglioSchedaDiLavoro>> DettaglioSchedaDiLavoroAsync(Identity id)
    {
        Maybe<DettaglioVeicolo> dettaglioVeicolo = default;
        var schedaDiLavoro = await SchedaDiLavoroByIdAsync(id).ConfigureAwait(false);

        var configurazioneSistema = await configurazioneSistemaRepository.ConfigurazioneSistemaAsync().ConfigureAwait(false);

        if (schedaDiLavoro == null || configurazioneSistema is Nothing<ConfigurazioneSistema>)
        {
            return new Nothing<DettaglioSchedaDiLavoro>();
        }

        // Only the customer matching TipoCliente is queried, so at most one of clienteB2C and
        // clienteB2B is non-null. A customer that cannot be found also leaves it null.
        var clienteB2C = schedaDiLavoro.TipoCliente == TipoCliente.B2C
            ? (await clienteQuery.DettaglioClienteB2C(schedaDiLavoro.IdCliente).ConfigureAwait(false)).Match(x => x, () => null)
            : null;

        var clienteB2B = schedaDiLavoro.TipoCliente == TipoCliente.B2B
            ? (await clienteQuery.DettaglioClienteB2B(schedaDiLavoro.IdCliente).ConfigureAwait(false)).Match(x => x, () => null)
            : null;

        var templateMasterCheck = await templateMasterCheckQuery.FindByIdAsync(schedaDiLavoro.IdTemplateMasterCheck).ConfigureAwait(false);

        // BindAsync calls the vehicle query only when IdVeicolo has a value. A sheet without a
        // vehicle yields Nothing here, and Veicolo becomes null.
        dettaglioVeicolo = await schedaDiLavoro.IdVeicolo.BindAsync(async idVeicolo => await veicoloQuery.DettaglioVeicolo(idVeicolo).ConfigureAwait(false)).ConfigureAwait(false);


        // Lavori is a deferred Select and is evaluated when the consumer enumerates it.
        // ForceGetValue succeeds there because each id is taken from schedaDiLavoro.Lavori, the
        // same collection DettaglioLavoro searches. LavoriAccettati is true whenever an
        // AccettazioneLavori value exists.
        return new DettaglioSchedaDiLavoro
        {
            Id = schedaDiLavoro.Id.Value,
            IdCentro = schedaDiLavoro.IdCentro.Value,
            ClienteB2C = clienteB2C,
            ClienteB2B = clienteB2B,
            Appuntamento = DettaglioAppuntamento(schedaDiLavoro, configurazioneSistema.ForceGetValue(), false),
            TemplateMasterCheck = templateMasterCheck.Else(null),
            Veicolo = dettaglioVeicolo.Else(null),
            IspezioneVeicolo = DettaglioIspezioneVeicolo(schedaDiLavoro),
            Firma = await DettaglioFirmaInternalAsync(schedaDiLavoro).ConfigureAwait(false),
            Note = schedaDiLavoro.NoteCliente.Match(x => x.Valore, string.Empty),
            CodiceStato = schedaDiLavoro.Stato.Codice,
            Lavori = schedaDiLavoro.Lavori.Select(x => DettaglioLavoro(schedaDiLavoro, x.Id).ForceGetValue()),
            PossibileSpostareInVeicoliDaFare = schedaDiLavoro.PossibileSpostareInVeicoliDaFare(),
            DataProssimaRevisione = schedaDiLavoro.DataProssimaRevisione.Match(x => (YearMonth?)x, default),
            VersioneLight = schedaDiLavoro.VersioneLight,
            KilometriAttuali = schedaDiLavoro.KilometriAttuali.Match(x => x.Value, default(int?)),
            OrigineErp = schedaDiLavoro.OrigineErp,
            LavoriAccettati = schedaDiLavoro.AccettazioneLavori.Match(_ => true, false),
            DataAccettazioneLavori = schedaDiLavoro.AccettazioneLavori.Match(x => (LocalDateTime?)x.DataAccettazione, () => (LocalDateTime?)null),
            FirmaAccettazioneLavori = schedaDiLavoro.AccettazioneLavori.Match(x => x.Firma, () => (string)null)
        }.ToMaybe();
    }

    /// <summary>
    /// Unlike the full detail, this passes true, so a missing appointment date or time is
    /// pre-filled with the next full hour. When the sheet or the configuration is missing, it
    /// returns an empty DettaglioAppuntamento rather than Nothing.
    /// </summary>
    public async Task<DettaglioAppuntamento> DettaglioAppuntamentoAsync(Identity id)
    {
        var schedaDiLavoro = await SchedaDiLavoroByIdAsync(id).ConfigureAwait(false);

        var configurazioneSistema = await configurazioneSistemaRepository.ConfigurazioneSistemaAsync().ConfigureAwait(false);

        if (schedaDiLavoro == null || configurazioneSistema is Nothing<ConfigurazioneSistema>)
        {
            return new DettaglioAppuntamento();
        }

        return DettaglioAppuntamento(schedaDiLavoro, configurazioneSistema.ForceGetValue(), true);
    }

    /// <summary>
    /// Returns an empty model when the sheet is not found. When the sheet exists but has no
    /// inspection, it returns a model carrying the sheet id and DettaglioValutazioneGenerica.Empty.
    /// </summary>
    public async Task<DettaglioIspezioneVeicolo> DettaglioIspezioneVeicoloAsync(Identity id)
    {
        var schedaDiLavoro = await SchedaDiLavoroByIdAsync(id).ConfigureAwait(false);

        if (schedaDiLavoro is null)
        {
            return new DettaglioIspezioneVeicolo();
        }

        return DettaglioIspezioneVeicolo(schedaDiLavoro);
    }

    /// <summary>
    /// Returns null when no row has the id; callers test for that before projecting. The child
    /// collections are loaded with one query each, after the root query, because the projections
    /// read all of them.
    /// </summary>
    public async Task<SchedaDiLavoro> SchedaDiLavoroByIdAsync(Identity id)
    {
        var schedaDiLavoro = await dbContextAccess
           .GetDbSet<SchedaDiLavoro>()
           .FirstOrDefaultAsync(v => v.Id == id)
           .ConfigureAwait(false);

        if (schedaDiLavoro == null)
        {
            return schedaDiLavoro;
        }

        await dbContextAccess.Entry(schedaDiLavoro).Collection(s => s.PneumaticiInUso).LoadAsync().ConfigureAwait(false);
        await dbContextAccess.Entry(schedaDiLavoro).Collection(s => s.PneumaticiInDeposito).LoadAsync().ConfigureAwait(false);
        await dbContextAccess.Entry(schedaDiLavoro).Collection(s => s.PneumaticiSmontati).LoadAsync().ConfigureAwait(false);
        await dbContextAccess.Entry(schedaDiLavoro).Collection(s => s.PneumaticiVenduti).LoadAsync().ConfigureAwait(false);
        await dbContextAccess.Entry(schedaDiLavoro).Collection(s => s.Lavori).LoadAsync().ConfigureAwait(false);
        await dbContextAccess.Entry(schedaDiLavoro).Collection(s => s.LavoriAddizionali).LoadAsync().ConfigureAwait(false);
        await dbContextAccess.Entry(schedaDiLavoro).Collection(s => s.LavoriAggiuntiDalTecnico).LoadAsync().ConfigureAwait(false);
        await dbContextAccess.Entry(schedaDiLavoro).Collection(s => s.ProblemiRilevati).LoadAsync().ConfigureAwait(false);

        // Detaching stops the context from tracking the returned aggregate, so changes a caller
        // makes to it are not picked up by a later SaveChanges on the same context.
        dbContextAccess.Entry(schedaDiLavoro).State = EntityState.Detached;
        return schedaDiLavoro;
    }

    /// <summary>
    /// Searches only Lavori and returns Nothing when the id is not there. This is the only job
    /// projection that fills NumeroRigaErp; the added-by-technician and additional variants always
    /// pass null for it.
    /// </summary>
    public Maybe<DettaglioLavoro> DettaglioLavoro(SchedaDiLavoro scheda, Identity idLavoro)
    {
        var lavoro = scheda.Lavori.FirstOrDefault(x => x.Id == idLavoro);

        if (lavoro == null)
        {
            return new Nothing<DettaglioLavoro>();
        }

        return new DettaglioLavoro(
            scheda.Id.Value,
            lavoro.Id.Value,
            lavoro.NumeroRigaErp.Match(x => (int?)x, default(int?)),
            lavoro.Descrizione,
            lavoro.Commento.Match(x => x.Valore, () => null),
            lavoro.Categoria.Codice,
            lavoro.Categoria.ToString(),
            lavoro.PrezzoUnitario.Match(x => (decimal?)x.Value, default(decimal?)),
            lavoro.Quantita.Match(x => (decimal?)x.Value, default(decimal?)),
            lavoro.IdAddettoAssegnato.Match(x => (Guid?)x.Value, default(Guid?)),
            lavoro.IdPonteAssegnato.Match(x => (Guid?)x.Value, default(Guid?)),
            lavoro.FirmaEsecuzione.Match(x => (Guid?)x.IdAddetto.Value, default(Guid?)),
            lavoro.Eseguito,
            lavoro.CambioLavoro.Match(x => x.Codice, () => null)).ToMaybe();
    }

    /// <summary>
    /// Same mapping as DettaglioLavoro, but it searches LavoriAggiuntiDalTecnico and has no ERP row
    /// number.
    /// </summary>
    public Maybe<DettaglioLavoro> DettaglioLavoroAggiuntoDaTecnico(SchedaDiLavoro scheda, Identity idLavoro)
    {
        var lavoro = scheda.LavoriAggiuntiDalTecnico.FirstOrDefault(x => x.Id == idLavoro);

        if (lavoro == null)
        {
            return new Nothing<DettaglioLavoro>();
        }

        return new DettaglioLavoro(
            scheda.Id.Value,
            lavoro.Id.Value,
            default(int?),
            lavoro.Descrizione,
            lavoro.Commento.Match(x => x.Valore, () => null),
            lavoro.Categoria.Codice,
            lavoro.Categoria.ToString(),
            lavoro.PrezzoUnitario.Match(x => (decimal?)x.Value, default(decimal?)),
            lavoro.Quantita.Match(x => (decimal?)x.Value, default(decimal?)),
            lavoro.IdAddettoAssegnato.Match(x => (Guid?)x.Value, default(Guid?)),
            lavoro.IdPonteAssegnato.Match(x => (Guid?)x.Value, default(Guid?)),
            lavoro.FirmaEsecuzione.Match(x => (Guid?)x.IdAddetto.Value, default(Guid?)),
            lavoro.Eseguito,
            lavoro.CambioLavoro.Match(x => x.Codice, () => null)).ToMaybe();
    }

    /// <summary>
    /// Same mapping again, this time over LavoriAddizionali, with the ERP row number always null.
    /// </summary>
    public Maybe<DettaglioLavoro> DettaglioLavoroAddizionale(SchedaDiLavoro scheda, Identity idLavoro)
    {
        var lavoro = scheda.LavoriAddizionali.FirstOrDefault(x => x.Id == idLavoro);

        if (lavoro == null)
        {
            return new Nothing<DettaglioLavoro>();
        }

        return new DettaglioLavoro(
            scheda.Id.Value,
            lavoro.Id.Value,
            default(int?),
            lavoro.Descrizione,
            lavoro.Commento.Match(x => x.Valore, () => null),
            lavoro.Categoria.Codice,
            lavoro.Categoria.ToString(),
            lavoro.PrezzoUnitario.Match(x => (decimal?)x.Value, default(decimal?)),
            lavoro.Quantita.Match(x => (decimal?)x.Value, default(decimal?)),
            lavoro.IdAddettoAssegnato.Match(x => (Guid?)x.Value, default(Guid?)),
            lavoro.IdPonteAssegnato.Match(x => (Guid?)x.Value, default(Guid?)),
            lavoro.FirmaEsecuzione.Match(x => (Guid?)x.IdAddetto.Value, default(Guid?)),
            lavoro.Eseguito,
            lavoro.CambioLavoro.Match(x => x.Codice, () => null)).ToMaybe();
    }

    /// <summary>
    /// Returns Nothing when the job is missing or when no sold tyre is linked to it. Brand, model,
    /// CAI, category and size come from the first linked tyre only, and the quantity is the count.
    /// For example, four identical tyres on one job give a single row with quantity 4.
    /// </summary>
    public Maybe<DettaglioLavoroPneumatici> DettaglioLavoroPneumatici(SchedaDiLavoro scheda, Identity idLavoro)
    {
        var lavoro = scheda.Lavori.FirstOrDefault(x => x.Id == idLavoro);

        if (lavoro == null)
        {
            return new Nothing<DettaglioLavoroPneumatici>();
        }

        // PneumaticiVendutiLavoro is enumerated several times below, once per First() call and
        // once for Count().
        var pneumaticiVenduti = scheda.PneumaticiVendutiLavoro(lavoro);

        if (!pneumaticiVenduti.Any())
        {
            return new Nothing<DettaglioLavoroPneumatici>();
        }

        return new DettaglioLavoroPneumatici(
            scheda.Id.Value,
            lavoro.Id.Value,
            pneumaticiVenduti.First().IdMarca.Value,
            pneumaticiVenduti.First().Modello.Match(x => x, default(string)),
            pneumaticiVenduti.First().Cai.Match(x => x, default(string)),
            pneumaticiVenduti.First().Categoria.Codice,
            pneumaticiVenduti.First().Misura.Larghezza.Match(x => (int?)x.Value, default(int?)),
            pneumaticiVenduti.First().Misura.Rapporto.Match(x => (int?)x.Value, default(int?)),
            pneumaticiVenduti.First().Misura.Diametro.Match(x => (int?)x.Value, default(int?)),
            pneumaticiVenduti.First().Misura.IndiceCarico.Match(x => (int?)x.Value, default(int?)),
            pneumaticiVenduti.First().Misura.IndiceVelocita.Match(x => x.Valore, default(string)),
            lavoro.Commento.Match(x => x.Valore, () => null),
            lavoro.PrezzoUnitario.Match(x => (decimal?)x.Value, default(decimal?)),
            pneumaticiVenduti.Count(),
            lavoro.IdAddettoAssegnato.Match(x => (Guid?)x.Value, default(Guid?)),
            lavoro.IdPonteAssegnato.Match(x => (Guid?)x.Value, default(Guid?))
            ).ToMaybe();
    }

    /// <summary>
    /// When the sheet has no vehicle type, it reports AltroVeicolo with four empty lists. Otherwise
    /// it parses the type code through TipologiaVeicoloLookUp and maps every sold, in-use, removed
    /// and stored tyre. The Select results are deferred.
    /// </summary>
    public GestisciPneumaticiQueryModel PneumaticiDaGestire(SchedaDiLavoro scheda) =>
            scheda.TipoVeicolo is Nothing<TipoVeicolo>
        ? new GestisciPneumaticiQueryModel(scheda.Id.Value, TipologiaVeicolo.AltroVeicolo, Enumerable.Empty<PneumaticoVendutoDaGestireQueryModel>(), Enumerable.Empty<PneumaticoInUsoDaGestireQueryModel>(), Enumerable.Empty<PneumaticoSmontatoDaGestireQueryModel>(), Enumerable.Empty<PneumaticoInDepositoDaGestireQueryModel>())
        : new GestisciPneumaticiQueryModel(
            scheda.Id.Value,
            TipologiaVeicoloLookUp.Parse(scheda.TipoVeicolo.ForceGetValue().Codice),
            scheda.PneumaticiVenduti.Select(x => new PneumaticoVendutoDaGestireQueryModel(x.Id.Value, x.Montato, x.ToString(), x.Categoria.Codice)),
            scheda.PneumaticiInUso.Select(x => new PneumaticoInUsoDaGestireQueryModel(x.Id.Value, x.Posizione.Codice, x.Posizione.ToString(), x.ToString(), x.Categoria.Codice)),
            scheda.PneumaticiSmontati.Select(x => new PneumaticoSmontatoDaGestireQueryModel(x.Id.Value, x.Posizione.Codice, x.Posizione.ToString(), x.Destinazione.Codice, x.ToString(), x.Categoria.Codice)),
            scheda.PneumaticiInDeposito.Select(x => new PneumaticoInDepositoDaGestireQueryModel(
                x.Id.Value,
                x.Posizione.Match(x => x.Codice, default(string)),
                x.Posizione.Match(x => x.ToString(), default(string)),
                x.Posizione.Match(x => x.Ordinamento, int.MaxValue),
                x.Utilizzato,
                x.ToString(),
                x.Ubicazione.Match(x => x, default(string)),
                x.TipoCerchio.Match(x => x.ToString(), default(string)),
                x.Categoria.Codice)));

    /// <summary>
    /// Always builds a model. If an appointment exists, its data is copied; if not, the model is
    /// marked NuovoAppuntamento and carries only the sheet id, the template id and the SMS
    /// settings. The flag only fills date and time when they are still null.
    /// </summary>
    private static DettaglioAppuntamento DettaglioAppuntamento(SchedaDiLavoro schedaDiLavoro, ConfigurazioneSistema configurazioneSistema, bool inizializzaDataOraSeVuote = false)
    {
        // The SMS settings are built once and shared by both branches. ConsentiInvioRitardato
        // comes from the system configuration for each notification type, not from the sheet.
        var configurazioniNotificheSms = schedaDiLavoro.ConfigurazioniNotificheSms
            .Select(x => new DettaglioConfigurazioneNotificaSms(
                x.TipoNotifica.Codice,
                x.TipoNotifica.ToString(),
                x.TipoNotifica.DescrizioneInvioAutomatico,
                x.TipoNotifica.UtilizzataAncheNellaVersioneLight,
                configurazioneSistema.ConfigurazioneNotificaSms(x.TipoNotifica).ConsentiInvioRitardato,
                x.Testo,
                x.InvioAutomatico,
                x.MinutiRitardoInvio,
                x.OraInizioInvioNotifiche,
                x.OraFineInvioNotifiche));

        // The Match overload used here takes a ready-built object for the empty case, so the
        // NuovoAppuntamento instance is constructed even when an appointment exists.
        var dettaglioAppuntamento = schedaDiLavoro?.Appuntamento
                .Match(x => new DettaglioAppuntamento
                {
                    IdSchedaDiLavoro = schedaDiLavoro.Id.Value,
                    DataAppuntamento = x.DataAppuntamento,
                    OraAppuntamento = x.OraAppuntamento.Match(c => (LocalTime?)c, default(LocalTime?)),
                    DataRestituzione = x.DataRestituzione.Match(d => (LocalDate?)d, default(LocalDate?)),
                    OraRestituzione = x.OraRestituzione.Match(d => (LocalTime?)d, default(LocalTime?)),
                    IdAddettoAssegnato = x.IdAddettoAssegnato.Match(idAddetto => (Guid?)idAddetto.Value, default(Guid?)),
                    IdPonteAssegnato = x.IdPonteAssegnato.Match(idPonte => (Guid?)idPonte.Value, default(Guid?)),
                    IdTemplateMasterCheck = schedaDiLavoro.IdTemplateMasterCheck.Value,
                    AccettazioneCliente = x.AccettazioneCliente.Match(accettazione => accettazione.Codice, default(string)),
                    DescrizioneAccettazioneCliente = x.AccettazioneCliente.Match(accettazione => accettazione.ToString(), default(string)),
                    ConfigurazioniNotificheSms = configurazioniNotificheSms,
                    NumeroChiave = schedaDiLavoro.NumeroChiave.Match(y => y, default(string))
                },
                new DettaglioAppuntamento
                {
                    NuovoAppuntamento = true,
                    IdSchedaDiLavoro = schedaDiLavoro.Id.Value,
                    IdTemplateMasterCheck = schedaDiLavoro?.IdTemplateMasterCheck.Value,
                    ConfigurazioniNotificheSms = configurazioniNotificheSms
                });

        // The time is midnight today plus the current hour plus one, which is the next full hour.
        // For example, at 14:37 it gives today at 15:00. At 23:20 it gives 00:00 of the next day,
        // so the date moves forward too.
        if (inizializzaDataOraSeVuote)
        {
            var ora = LocalDateTime.FromDateTime(DateTime.Today)
                .PlusHours(DateTime.Now.Hour)
                .PlusHours(1);

            // The ??= operators keep any date or time the appointment already has and fill only
            // the null ones.
            dettaglioAppuntamento.DataAppuntamento ??= ora.Date;
            dettaglioAppuntamento.OraAppuntamento ??= ora.TimeOfDay;
        }

        return dettaglioAppuntamento;
    }

    /// <summary>
    /// Copies the vehicle-condition outcome code, comment and photo list when an inspection exists.
    /// When it does not, it still returns the sheet id with DettaglioValutazioneGenerica.Empty.
    /// </summary>
    private static DettaglioIspezioneVeicolo DettaglioIspezioneVeicolo(SchedaDiLavoro schedaDiLavoro)
    {
        return schedaDiLavoro?.IspezioneVeicolo.Match(
            x => new DettaglioIspezioneVeicolo()
            {
                IdSchedaDiLavoro = schedaDiLavoro.Id.Value,
                CondizioniVeicolo = new DettaglioValutazioneGenerica()
                {
                    CodiceTipoEsito = x.CondizioniVeicolo.Esito.Codice,
                    Commento = x.CondizioniVeicolo.Commento.Match(c => c.Valore, () => (string)null),
                    ListaFoto = x.CondizioniVeicolo.ListaFoto
                }
            },
            () => new DettaglioIspezioneVeicolo()
            {
                IdSchedaDiLavoro = schedaDiLavoro.Id.Value,
                CondizioniVeicolo = DettaglioValutazioneGenerica.Empty
            });
    }

    /// <summary>
    /// A missing sheet gives a model with a default id and a null note. A sheet with no notes gives
    /// its real id with a null note.
    /// </summary>
    public async Task<DettaglioNoteCliente> DettaglioNoteClienteAsync(Identity id)
    {
        var schedaDiLavoro = await SchedaDiLavoroByIdAsync(id).ConfigureAwait(false);

        if (schedaDiLavoro == null)
        {
            return new DettaglioNoteCliente(default, default);
        }

        return new DettaglioNoteCliente(schedaDiLavoro.Id.Value, schedaDiLavoro.NoteCliente.Match(x => x.Valore, default(string)));
    }

    /// <summary>
    /// When the sheet is missing, it echoes the requested id with "not accepted" and null date and
    /// signature, instead of a default id.
    /// </summary>
    public async Task<DettaglioFirmaSchedaDiLavoro> DettaglioFirmaAsync(Identity id)
    {
        var schedaDiLavoro = await SchedaDiLavoroByIdAsync(id).ConfigureAwait(false);

        if (schedaDiLavoro == null)
        {
            return new DettaglioFirmaSchedaDiLavoro(id.Value, false, default(LocalDate?), default(string));
        }

        return await DettaglioFirmaInternalAsync(schedaDiLavoro);
    }

    /// <summary>
    /// The signature data is the customer's privacy acceptance, looked up by IdCliente. Nothing
    /// stored on the sheet itself is read except its id.
    /// </summary>
    private async Task<DettaglioFirmaSchedaDiLavoro> DettaglioFirmaInternalAsync(SchedaDiLavoro scheda)
    {
        var dettaglioAccettazione = await clienteQuery.DettaglioAccettazionePrivacy(scheda.IdCliente).ConfigureAwait(false);

        return new DettaglioFirmaSchedaDiLavoro(scheda.Id.Value, dettaglioAccettazione.Accettata, dettaglioAccettazione.DataSottoscrizione, dettaglioAccettazione.Firma);
    }

    /// <summary>
    /// Has three outcomes. A missing sheet, or a customer that cannot be found, gives an empty
    /// model with a default id and an empty type code. A B2C customer supplies its own mobile and
    /// email and no driver contacts. Any other type is queried as B2B and also carries the vehicle
    /// driver's phone and email.
    /// </summary>
    public async Task<DettaglioAccettazioneLavoriSchedaDiLavoro> DettaglioAccettazioneLavoriAsync(Identity idSchedaDiLavoro)
    {
        var schedaDiLavoro = await SchedaDiLavoroByIdAsync(idSchedaDiLavoro).ConfigureAwait(false);

        if (schedaDiLavoro is null)
        {
            return new DettaglioAccettazioneLavoriSchedaDiLavoro(
                default,
                null,
                null,
                string.Empty,
                null,
                null,
                null,
                null);
        }
        else if(schedaDiLavoro.TipoCliente == TipoCliente.B2C)
        {
            // For B2C, the last two arguments, the driver contacts, are always null.
            return (await clienteQuery.DettaglioClienteB2C(schedaDiLavoro.IdCliente).ConfigureAwait(false))
                .Match(
                    x => new DettaglioAccettazioneLavoriSchedaDiLavoro(
                        schedaDiLavoro.Id.Value,
                        schedaDiLavoro.AccettazioneLavori.Match(a => (LocalDateTime?)a.DataAccettazione, () => null),
                        schedaDiLavoro.AccettazioneLavori.Match(c => c.Firma, () => null),
                        schedaDiLavoro.TipoCliente.Codice,
                        x.Cellulare,
                        x.Email,
                        null,
                        null),
                    () => new DettaglioAccettazioneLavoriSchedaDiLavoro(
                        default,
                        null,
                        null,
                        string.Empty,
                        null,
                        null,
                        null,
                        null));
        }
        else
        {
            // Any TipoCliente other than B2C reaches this branch and is treated as B2B.
            var cliente = await clienteQuery.DettaglioClienteB2B(schedaDiLavoro.IdCliente).ConfigureAwait(false);
            // A sheet without a vehicle passes Identity.Empty to the vehicle query. When that
            // query returns Nothing, the driver phone and email become null.
            var veicolo = await veicoloQuery.DettaglioVeicolo(schedaDiLavoro.IdVeicolo.Else(Identity.Empty)).ConfigureAwait(false);

            return cliente
                .Match(
                    x => new DettaglioAccettazioneLavoriSchedaDiLavoro(
                        schedaDiLavoro.Id.Value,
                        schedaDiLavoro.AccettazioneLavori.Match(a => (LocalDateTime?)a.DataAccettazione, () => null),
                        schedaDiLavoro.AccettazioneLavori.Match(c => c.Firma, () => null),
                        schedaDiLavoro.TipoCliente.Codice,
                        x.Cellulare,
                        x.Email,
                        veicolo.Match(d => d.DriverTelefono, () => null),
                        veicolo.Match(e => e.DriverEmail, () => null)),
                    () => new DettaglioAccettazioneLavoriSchedaDiLavoro(
                        default,
                        null,
                        null,
                        string.Empty,
                        null,
                        null,
                        null,
                        null));
        }
    }
}
