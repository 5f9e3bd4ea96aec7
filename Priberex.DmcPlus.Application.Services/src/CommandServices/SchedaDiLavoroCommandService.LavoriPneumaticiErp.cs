/*
 * Handles two work-order commands: replacing the tyre jobs, stored tyres and in-use tyres of a
 * work order found by its DMC, CRM or ERP identifier, and soft-deleting a work order. Both methods
 * first run every lookup against one validator context and only change data inside
 * context.IfIsValidAsync, so a lookup that fails is recorded there and the work order is left
 * untouched. The update path turns command data into domain values through the private helpers
 * below, applies them to the work order in a fixed order, and saves it once at the end.
 * GetUsuraPneumatico fills missing wear readings from the lowest reading present.
 */
#nullable enable

using System.Collections.Generic;
using System;
using System.Linq;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Contracts.Events;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.Infrastructure.Security;
using CategoriaPneumatico = Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CategoriaPneumatico;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

/// <summary>
///     Servizio di Application(ACL) per recuperare le schede di lavoro dallo storage e applicare la logica applicativa
///     prima di restituirle alla Query.
/// </summary>
public partial class SchedaDiLavoroCommandService : ISchedaDiLavoroCommandService
{
    /// <summary>
    ///     Aggiorna i lavori pneumatici della scheda di lavoro indicata, oppure la crea se non presente.
    /// </summary>
    public async Task<RisultatoOperazione> CreaAggiornaLavoriPneumaticiSchedaLavoroAsync(
        CreaModificaLavoriPneumaticiCommand command)
    {
        // The context collects the outcome of every lookup below and is disposed when the method
        // returns.
        using var context = validator.CreateContext();
        var centro = await validator
            .FindCentroFromContextAsync(context, CodiceCentro.Parse(command.CodiceCentro))
            .ConfigureAwait(false);

        // The property lookup is chained on the centre result, so it depends on the centre having
        // been found.
        var proprieta = await centro.BindAsync(async c => await validator.ProprietaPerIdAsync(context, c.IdProprieta));

        var schedaLavoro = await validator.FindSchedaLavoroAsync(
            context,
            centro,
            command.Identificativo.DmcId,
            command.Identificativo.CrmId,
            command.Identificativo.ErpId);

        // A work order with no vehicle id is looked up with Identity.Empty; Unwrap flattens the
        // nested result that CombineAsync returns.
        var veicolo = (await schedaLavoro.CombineAsync(proprieta,
            async (sl, p) => await validator.VeicoloProprietaPerIdAsync(context, sl.IdVeicolo.Else(Identity.Empty), p))).Unwrap();

        // Reading the configuration through the validator means a failure here also blocks the
        // update.
        var configurazioneSistema = await validator.ConfigurazioneSistemaAsync(context);

        return await context.IfIsValidAsync(async () =>
        {
            // These values are forced only inside IfIsValidAsync, after the context has accepted
            // every lookup.
            var centroInUso = centro.ForceGetValue();
            var scheda = schedaLavoro.ForceGetValue();
            var v = veicolo.ForceGetValue();

            // An ERP work order for a car whose command lists as many in-use tyres as a light
            // transport vehicle has is reclassified. The vehicle is saved and the work order's
            // vehicle data is refreshed, keeping its current kilometres and next inspection date.
            if (scheda.OrigineErp && v.Tipo == TipoVeicolo.Auto &&
                command.PneumaticiInUso.Count() == TipoVeicolo.TrasportoLeggero.NumeroPneumatici)
            {
                v.AggiornaTipoVeicolo(TipoVeicolo.TrasportoLeggero);
                await veicoloRepository.SaveAsync(v);
                scheda.AggiornaDatiDalVeicolo(scheda.KilometriAttuali, scheda.DataProssimaRevisione, v.Tipo.ToMaybe());
            }

            // With this setting on, API changes are refused in every listed working state; with it
            // off, only InConsegna and Terminata block the update.
            if (configurazioneSistema.ForceGetValue().ImpedisciModificaDaApiAlleSchedeDiLavoroGiaInLavorazione)
            {
                scheda.CheckStatiSchedaNonValidi(
                    StatoSchedaDiLavoro.DaFare,
                    StatoSchedaDiLavoro.InSvolgimento,
                    StatoSchedaDiLavoro.LavoriAddizionali,
                    StatoSchedaDiLavoro.InConsegna,
                    StatoSchedaDiLavoro.Terminata);
            }
            else
            {
                // stati considerati chiuso, non si può modificare
                scheda.CheckStatiSchedaNonValidi(StatoSchedaDiLavoro.InConsegna, StatoSchedaDiLavoro.Terminata);
            }

            // For ERP work orders this block runs even when the command list is empty, so the
            // empty list is still passed on. Other work orders change only when the command
            // carries jobs.
            if (scheda.OrigineErp || command.Lavori.Any())
            {
                // Tyres count as fitted only when AttivitaErp is exactly Nessuna; any flag set
                // makes them not fitted.
                var lavoriErp =
                    await CreaLavoriErp(centroInUso, command.Lavori,
                        command.AttivitaErp == TipoAttivitaErp.Nessuna);
                // The seasonal-change argument is true if any one of the three CambioStagionale
                // flags is set.
                scheda.InserisciLavoriErpPneumatici(lavoriErp,
                    command.AttivitaErp.HasFlag(TipoAttivitaErp.CambioStagionaleVenduto)
                    || command.AttivitaErp.HasFlag(TipoAttivitaErp.CambioStagionaleDeposito)
                    || command.AttivitaErp.HasFlag(TipoAttivitaErp.CambioStagionaleNonDefinito),
                    command.SolaLettura);
            }

            if (scheda.OrigineErp || command.PneumaticiInDeposito.Any())
            {
                var pneumaticiInDeposito =
                    await CreaPneumaticiInDeposito(command.PneumaticiInDeposito);
                scheda.AggiornaPneumaticiInDeposito(pneumaticiInDeposito, command.SolaLettura);
            }

            if (scheda.OrigineErp || command.PneumaticiInUso.Any())
            {
                var pneumaticiInUso =
                    await CreaPneumaticiInUso(command.PneumaticiInUso);
                scheda.ImpostaPneumaticiInUso(pneumaticiInUso, command.SolaLettura);
            }

            // Only calls whose security context is ERP mark the work order as changed by ERP.
            if (securityContext.IsErp)
            {
                scheda.VariataDaErp();
            }

            // The work order is saved once, after all the changes above, together with the
            // notification event type.
            await schedaDiLavoroRepository.SaveAsync(scheda, new[] { typeof(SchedaDiLavoroNotificaHostEvent) });

            return new RisultatoOperazione(scheda, OperazioneEffettuata.Aggiornamento);
        });
    }

    /// <summary>
    ///     Elimina la scheda di lavoro indicata.
    /// </summary>
    public async Task<RisultatoOperazione> CancellaSchedaLavoroAsync(EliminaSchedaDiLavoroCommand command)
    {
        using var context = validator.CreateContext();

        var centro = await validator
            .FindCentroFromContextAsync(context, CodiceCentro.Parse(command.CodiceCentro));

        // An unknown work order is recorded in the context, so nothing is deleted.
        var schedaLavoro = await validator.FindSchedaLavoroAsync(
            context,
            centro,
            command.Identificativo.DmcId,
            command.Identificativo.CrmId,
            command.Identificativo.ErpId);

        // The soft delete runs only if both the centre and the work order were found.
        return await context.IfIsValidAsync(async () =>
        {
            var scheda = schedaLavoro.ForceGetValue();
            await schedaDiLavoroRepository.SoftDeleteAsync(scheda);
            return new RisultatoOperazione(schedaLavoro.ForceGetValue(), OperazioneEffettuata.Cancellazione);
        });
    }

    /// <summary>
    /// Maps each job to an ERP tyre job in input order. Optional fields start as Nothing and are
    /// set only when the input has a value. Staff and lift lookups are awaited one at a time for
    /// each job.
    /// </summary>
    private async Task<IEnumerable<ApiLavoroErpPneumaticiVenduto>> CreaLavoriErp(Centro centro,
        IEnumerable<Lavoro> lavoriErp, bool montato)
    {
        var lavori = new List<ApiLavoroErpPneumaticiVenduto>();

        foreach (var lv in lavoriErp)
        {
            Maybe<string> categoriaErp = lv.CategoriaErp.ToMaybe();
            Maybe<CodiceEsterno> codiceArticolo = new Nothing<CodiceEsterno>();
            Maybe<Importo> prezzoUnitario = new Nothing<Importo>();
            Maybe<Quantita> quantita = new Nothing<Quantita>();
            Maybe<int> numeroRiga = new Nothing<int>();
            Maybe<Ponte> ponte = new Nothing<Ponte>();
            Maybe<Addetto> addetto = new Nothing<Addetto>();
            var categoria = CategoriaLavoro.Parse(lv.Categoria);

            // A null or empty article code leaves the field as Nothing.
            if (!string.IsNullOrEmpty(lv.CodiceArticolo))
                codiceArticolo = CodiceEsterno.Parse(lv.CodiceArticolo).ToMaybe();

            var commento = Note.ParseFromNullable(lv.Commento);

            if (lv.ImportoUnitario.HasValue)
                prezzoUnitario = Importo.From(lv.ImportoUnitario.Value).ToMaybe();

            if (lv.Quantita.HasValue)
                quantita = Quantita.From(lv.Quantita.Value).ToMaybe();

            if (lv.NumeroRigaErp.HasValue) numeroRiga = lv.NumeroRigaErp.ToMaybe();

            if (!string.IsNullOrWhiteSpace(lv.AddettoAssegnato))
            {
                // A blank name skips the lookup; otherwise the repository result is used as
                // returned, found or not.
                addetto = await addettoRepository.FindByCognomeNome(centro, lv.AddettoAssegnato);
            }

            if (!string.IsNullOrWhiteSpace(lv.PonteAssegnato))
            {
                ponte = await ponteRepository.FindByNome(centro, lv.PonteAssegnato);
            }

            var pneumaticiVenduti = new List<ApiPneumaticoVenduto>();

            // Sold tyres are built one after another, in input order, and all of them get the
            // job-wide fitted flag.
            if (lv.PneumaticiVenduti.Any())
                foreach (var pv in lv.PneumaticiVenduti)
                    pneumaticiVenduti.Add(await CreaPneumaticoVenduto(pv, montato));


            // Only the first 100 characters are kept: a 130-character description becomes its
            // first 100 characters.
            var descrizione = lv.Descrizione.Length > 100
                ? lv.Descrizione.Substring(0, 100)
                : lv.Descrizione;

            lavori.Add(new ApiLavoroErpPneumaticiVenduto(categoria, categoriaErp, codiceArticolo,
                descrizione, numeroRiga, commento, prezzoUnitario, quantita, addetto, ponte, pneumaticiVenduti));
        }

        return lavori;
    }

    /// <summary>
    /// Returns Nothing only when all three readings are null.
    /// </summary>
    private Maybe<UsuraPneumatico> GetUsuraPneumatico(PneumaticoConPosizioneUsura pneumatico)
    {
        Maybe<UsuraPneumatico> usura = new Nothing<UsuraPneumatico>();

        if (pneumatico.MmInterno != null || pneumatico.MmCentro != null || pneumatico.MmEsterno != null)
        {
            decimal mmIn = pneumatico.MmInterno.GetValueOrDefault();
            decimal mmCn = pneumatico.MmCentro.GetValueOrDefault();
            decimal mmEst = pneumatico.MmEsterno.GetValueOrDefault();

            // The sum check keeps Min from running on an empty sequence when every reading is
            // zero. Example: inner null, centre 4, outer 6 gives values 0, 4, 6, so the minimum is
            // 4 and the result is 4, 4, 6.
            var valoreMinimo = mmIn + mmCn + mmEst > 0
                ? new[] { mmIn, mmCn, mmEst }.Where(x => x != 0).Min()
                : 0;

            // A reading that is missing or zero takes the lowest non-zero reading; if all readings
            // are zero, each stays 0.
            if (mmIn == 0) mmIn = valoreMinimo;
            if (mmCn == 0) mmCn = valoreMinimo;
            if (mmEst == 0) mmEst = valoreMinimo;

            usura = new UsuraPneumatico(
                    Quantita.From(mmIn).ToMaybe(),
                    Quantita.From(mmCn).ToMaybe(),
                    Quantita.From(mmEst).ToMaybe())
                .ToMaybe();
        }

        return usura;
    }

    /// <summary>
    /// Each nullable size field becomes a Maybe through QuantitaIntera.From; a null field stays
    /// Nothing.
    /// </summary>
    private MisuraPneumatico GetMisuraPneumatico(PneumaticoBase pneumatico)
    {
        var larghezza = pneumatico.Larghezza.ToMaybe(QuantitaIntera.From);
        var rapporto = pneumatico.Rapporto.ToMaybe(QuantitaIntera.From);
        var diametro = pneumatico.Diametro.ToMaybe(QuantitaIntera.From);
        var indiceCarico = pneumatico.IndiceCarico.ToMaybe(QuantitaIntera.From);
        var indiceVelocita = IndiceVelocita.ParseFromNullable(pneumatico.IndiceVelocita);

        return new MisuraPneumatico(larghezza,
            rapporto,
            diametro,
            indiceCarico,
            indiceVelocita);
    }

    /// <summary>
    /// The brand comes from a repository lookup by the tyre's brand name. The sixth argument is
    /// always Nothing, and the fitted flag comes from the caller.
    /// </summary>
    private async Task<ApiPneumaticoVenduto> CreaPneumaticoVenduto(PneumaticoBase pneumatico,
        bool montato)
    {
        var misura = GetMisuraPneumatico(pneumatico);

        return new ApiPneumaticoVenduto(
            await marcaPneumaticoRepository.FindByNomeOrAltroAsync(pneumatico.Marca),
            pneumatico.Modello.ToMaybe(),
            CategoriaPneumatico.ParseFromNullable(pneumatico.Categoria),
            pneumatico.Cai.ToMaybe(),
            misura,
            new Nothing<string>(),
            montato);
    }
}
