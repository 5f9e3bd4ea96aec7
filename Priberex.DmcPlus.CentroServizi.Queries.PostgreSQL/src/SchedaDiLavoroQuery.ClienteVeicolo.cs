/*
 * Builds the customer-and-vehicle detail of a work order for B2C and B2B customers through one
 * generic loader. The two public methods pass it only their customer query and the constructor
 * that fills their model. The loader reads the scheda and the system configuration, then the
 * customer, the vehicle and the appointment, and calls that constructor only when the customer
 * exists. Before that, DettaglioVeicoloSchedaAsync sets the suggested annual mileage and, per the
 * centre settings, the mileage and inversion recall fields on the loaded vehicle.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public partial class SchedaDiLavoroQuery
{
    /// <summary>
    /// Customer and vehicle of the work order in one model. A missing scheda, system configuration
    /// or B2C customer gives Nothing; a scheda without a vehicle gives null vehicle fields.
    /// </summary>
    public Task<Maybe<DettaglioClienteVeicoloB2C>> DettaglioClienteVeicoloB2C(Identity id, ConfigurazioneCentro configurazioneCentro) =>
        DettaglioClienteVeicoloAsync(id, configurazioneCentro, clienteQuery.DettaglioClienteB2C, (schedaDiLavoro, c, veicolo, appuntamento) =>
            new DettaglioClienteVeicoloB2C(
                schedaDiLavoro.Id.Value,
                schedaDiLavoro.IdCliente.Value,
                schedaDiLavoro.IdVeicolo.Match(x => (Guid?)x.Value, default(Guid?)),
                c.Nome,
                c.Cognome,
                c.Cellulare,
                c.Email,
                veicolo?.Targa,
                veicolo?.Tipo,
                veicolo?.IdTipoAlimentazione,
                veicolo?.Marca,
                veicolo?.Modello,
                schedaDiLavoro.KilometriAttuali.Match(x => (int?)x.Value, default(int?)),
                veicolo?.KilometriPercorrenzaAnnui,
                veicolo?.KilometriPercorrenzaAnnuiSuggeriti,
                schedaDiLavoro.DataProssimaRevisione.Match(x => (YearMonth?)x, default(YearMonth?)),
                veicolo?.RichiamiPerLeInversioni,
                appuntamento.DataAppuntamento!.Value,
                appuntamento.ConfigurazioniNotificheSms));

    /// <summary>
    /// B2B form of <see cref="DettaglioClienteVeicoloB2C"/>; the driver fields come from the vehicle.
    /// </summary>
    public Task<Maybe<DettaglioClienteVeicoloB2B>> DettaglioClienteVeicoloB2B(Identity id, ConfigurazioneCentro configurazioneCentro) =>
        DettaglioClienteVeicoloAsync(id, configurazioneCentro, clienteQuery.DettaglioClienteB2B, (schedaDiLavoro, c, veicolo, appuntamento) =>
            new DettaglioClienteVeicoloB2B(
                schedaDiLavoro.Id.Value,
                schedaDiLavoro.IdCliente.Value,
                schedaDiLavoro.IdVeicolo.Match(x => (Guid?)x.Value, default(Guid?)),
                c.RagioneSociale,
                c.PartitaIva,
                c.Cellulare,
                c.Email,
                veicolo?.Targa,
                veicolo?.Tipo,
                veicolo?.IdTipoAlimentazione,
                veicolo?.Marca,
                veicolo?.Modello,
                schedaDiLavoro.KilometriAttuali.Match(x => (int?)x.Value, default(int?)),
                veicolo?.KilometriPercorrenzaAnnui,
                veicolo?.KilometriPercorrenzaAnnuiSuggeriti,
                schedaDiLavoro.DataProssimaRevisione.Match(x => (YearMonth?)x, default(YearMonth?)),
                veicolo?.RichiamiPerLeInversioni,
                veicolo?.DriverNome,
                veicolo?.DriverCognome,
                veicolo?.DriverEmail,
                veicolo?.DriverTelefono,
                appuntamento.DataAppuntamento!.Value,
                appuntamento.ConfigurazioniNotificheSms));

    /// <summary>
    /// Loads the scheda, its customer, its vehicle and its appointment (a date is proposed when
    /// none is stored, so DataAppuntamento is set) and hands them to crea.
    /// </summary>
    private async Task<Maybe<TDettaglio>> DettaglioClienteVeicoloAsync<TCliente, TDettaglio>(Identity id, ConfigurazioneCentro configurazioneCentro,
        Func<Identity, Task<Maybe<TCliente>>> dettaglioCliente, Func<SchedaDiLavoro, TCliente, DettaglioVeicolo, DettaglioAppuntamento, TDettaglio> crea)
    {
        // Both reads run before either result is checked, so the configuration is read even for an
        // unknown id.
        var schedaDiLavoro = await SchedaDiLavoroByIdAsync(id).ConfigureAwait(false);
        var configurazioneSistema = await configurazioneSistemaRepository.ConfigurazioneSistemaAsync().ConfigureAwait(false);

        // This check guards the ForceGetValue call further down, which is reached only when the
        // configuration is a Just.
        if (schedaDiLavoro == null || configurazioneSistema is Nothing<ConfigurazioneSistema>)
        {
            return new Nothing<TDettaglio>();
        }

        // The customer query comes from the public caller; a Nothing here is handled only at the
        // end, after the vehicle and appointment are built.
        var cliente = await dettaglioCliente(schedaDiLavoro.IdCliente).ConfigureAwait(false);
        // Match turns a missing vehicle into null, which is why the crea lambdas read every
        // vehicle field through ?. and get null values.
        var veicolo = (await DettaglioVeicoloSchedaAsync(schedaDiLavoro, configurazioneCentro).ConfigureAwait(false)).Match(x => x, () => null);
        // Safe to unwrap here because the Nothing case already returned above.
        var appuntamento = DettaglioAppuntamento(schedaDiLavoro, configurazioneSistema.ForceGetValue(), true);

        // crea runs only for a found customer, so a scheda whose customer is missing yields
        // Nothing, the same as a missing scheda.
        return cliente.Match(c => crea(schedaDiLavoro, c, veicolo, appuntamento).ToMaybe(), () => new Nothing<TDettaglio>());
    }

    /// <summary>
    /// The vehicle of the scheda with the annual mileage suggested from the last two years of work
    /// orders; the centre settings decide whether the suggestion and the inversion recalls are
    /// filled in automatically.
    /// </summary>
    private async Task<Maybe<DettaglioVeicolo>> DettaglioVeicoloSchedaAsync(SchedaDiLavoro schedaDiLavoro, ConfigurazioneCentro configurazioneCentro)
    {
        // BindAsync queries the vehicle only when the scheda has a vehicle id; otherwise the
        // result is Nothing with no read.
        var veicolo = await schedaDiLavoro.IdVeicolo.BindAsync(idVeicolo => veicoloQuery.DettaglioVeicolo(idVeicolo)).ConfigureAwait(false);
        // The body runs only when the vehicle was found and sets fields on it before it is
        // returned below.
        await veicolo.IfHasValueDoAsync(async v =>
        {
            // The average comes from the work-order view, keyed by the vehicle's id.
            var kilometriPercorrenzaAnnui = await schedaDiLavoroViewQuery.ChilometriMediAnnuiBasatiSuUltimiDueAnniVeicoloAsync(Identity.From(v.Id)).ConfigureAwait(false);
            // The suggestion is always written, as null when no average exists, so the caller sees
            // it even when the stored figure is kept.
            v.KilometriPercorrenzaAnnuiSuggeriti = kilometriPercorrenzaAnnui.Match(x => (int?)x.Value, default(int?));
            // The stored figure is replaced only when an average exists and the centre enables
            // auto-fill; e.g. stored 12000 and suggested 15000 give 15000 with the setting on and
            // keep 12000 with it off.
            if (kilometriPercorrenzaAnnui is Just<Kilometri> && configurazioneCentro.CompilazioneAutomaticaKilometriPercorrenzaAnnui)
            {
                v.KilometriPercorrenzaAnnui = v.KilometriPercorrenzaAnnuiSuggeriti;
            }

            // The setting can only set the flag to true; with it off, the stored value is left as
            // loaded.
            if (configurazioneCentro.CompilazioneAutomaticaRichiamiPerLeInversioni)
            {
                v.RichiamiPerLeInversioni = true;
            }
        }).ConfigureAwait(false);
        return veicolo;
    }
}
