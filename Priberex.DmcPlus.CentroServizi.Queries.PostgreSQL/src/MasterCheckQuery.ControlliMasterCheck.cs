/*
 * Turns a MasterCheck aggregate into the list of control view models that the query returns,
 * together with data from the work sheet (scheda), the vehicle details and the tyre counts. Each
 * stored control becomes one view model. Standard controls copy their own fields. The tyre, brake
 * and lamp controls grow into one entry per wheel or lamp position, and each entry is filled by
 * the CreateControllo* helpers. Positions are worked out from the two tyre counts. The matching
 * recorded tyre, brake or lamp is then looked up by that position or by tyre id.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using System.Linq.Expressions;
using PosizionePneumatico = Priberex.DmcPlus.CentroServizi.Contracts.QueryModels.PosizionePneumatico;
using PosizionePneumaticoControllo = Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.PosizionePneumatico;
using PosizioneLampada = Priberex.DmcPlus.CentroServizi.Contracts.QueryModels.PosizioneLampada;
using PosizioneLampadaControllo = Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.PosizioneLampada;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public partial class
    MasterCheckQuery : EFAggregateRootQuery<Domain.Model.Aggregates.MasterCheck>, IMasterCheckQuery
{
    /// <summary>
    /// Builds the view models in numeric order of control code. The tyre and brake loops run once
    /// per front or rear tyre count. All three lamp-side loops are bounded by
    /// numeroPneumaticiAnteriori. The pneumaticiInSolaLettura flag is passed unchanged to the tyre
    /// helpers that take it, and valvoleElettronichePresenti decides whether each tyre entry gets a
    /// valve control. Returns a List, so the result is fully built before the caller enumerates it.
    /// </summary>
    private IEnumerable<ControlloMasterCheckQueryModel> CreaControlliMasterCheck(Domain.Model.Aggregates.MasterCheck mc, MasterCheckSchedaDiLavoroViewModel? scheda, DettaglioVeicolo? dettaglioVeicolo, int numeroPneumaticiAnteriori, int numeroPneumaticiPosteriori, bool valvoleElettronichePresenti, bool pneumaticiInSolaLettura)
    {
        var controlliMasterCheckQueryModel = new List<ControlloMasterCheckQueryModel>();

        // Codes are sorted as integers, not as text, so "9" comes before "10". Any code that
        // int.Parse cannot read throws FormatException and stops the whole build.
        foreach (var c in mc.Controlli.OrderBy(p => int.Parse(p.CodiceControllo)))
        {
            // Obbligatorio and Tipo are set for every control before the switch. A Tipo that
            // matches no case still yields a model with only these two fields set.
            var controlloMasterCheckQueryModel = new ControlloMasterCheckQueryModel();
            controlloMasterCheckQueryModel.Obbligatorio = c.Obbligatorio;
            controlloMasterCheckQueryModel.Tipo = TipoControlloMasterCheckQueryModelLookUp.Parse(c.Tipo.Codice);
            switch (controlloMasterCheckQueryModel.Tipo)
            {
                case TipoControlloMasterCheckQueryModel.Standard:
                    controlloMasterCheckQueryModel.Id = c.Id.Value;
                    controlloMasterCheckQueryModel.Tipo = TipoControlloMasterCheckQueryModel.Standard;
                    controlloMasterCheckQueryModel.Titolo = c.Testo;
                    // The maintenance-interval text is produced only when three things hold: the
                    // code is the next-maintenance code, vehicle details were supplied, and
                    // IntervalloTagliando has a value. In every other case Testo stays unassigned
                    // here.
                    if (c.CodiceControllo == ControlloMasterCheckQueryModel.CodiceControlloProssimaManutenzione && dettaglioVeicolo != null)
                    {
                        if (dettaglioVeicolo.IntervalloTagliando.HasValue)
                        {
                            // The interval value goes into the localized resource's format
                            // placeholder. For example, an interval of 30000 is inserted into the
                            // IntervalloTagliandoOgniKm template.
                            controlloMasterCheckQueryModel.Testo = string.Format(Resources.MasterCheckQuery.IntervalloTagliandoOgniKm, dettaglioVeicolo.IntervalloTagliando.Value);
                        }
                    }
                    controlloMasterCheckQueryModel.MostraPulsantiSiNo = c.MostraPulsantiSiNo;
                    controlloMasterCheckQueryModel.Codice = c.CodiceControllo;
                    controlloMasterCheckQueryModel.MostraNonVerificabile = c.MostraNonVerificabile;
                    controlloMasterCheckQueryModel.CategoriaControllo = c.CategoriaControllo.Codice;
                    // Each optional domain value is unwrapped with Match. A present value becomes
                    // a new query model, and an absent one becomes null, so consumers must handle
                    // null ModelloEsitoNegativo, ModelloValore and Esito.
                    controlloMasterCheckQueryModel.ModelloEsitoNegativo = c.ModelloEsitoNegativo.Match(
                        modello => new ModelloEsitoNegativoControlloCustomMasterCheckQueryModel
                        {
                            TipoSceltaMotivazioni = TipoSceltaMotivazioniLookUp.Parse(modello.TipoSceltaMotivazioni.Codice),
                            Motivazioni = modello.MotivazioniEsitoNegativo.Select(v => v.Testo).ToList()
                        },
                        () => null);
                    controlloMasterCheckQueryModel.ModelloValore = c.ModelloValore.Match(
                        modello => new ValoreModelloControlloMasterCheckQueryModel
                        {
                            ValoreRichiesto = modello.ValoreRichiesto,
                            Controlli = modello.Controlli.Select(v => new ControlloValoreModelloControlloMasterCheckQueryModel { Tipo = TipoControlloValoreModelloControlloMasterCheckQeryModelLookUp.Parse(v.Tipo.Codice) }).ToList()
                        },
                        () => null);
                    // Valore is doubly optional: there is an EsitoValore, and inside it a Valore.
                    // It ends up null when either level is absent, and is the inner string only
                    // when both are present.
                    controlloMasterCheckQueryModel.Esito = c.Esito.Match(
                        esito => new EsitoControlloMasterCheckQueryModel
                        {
                            TipoEsito = TipoEsitoControlloMasterCheckQueryModelLookUp.Parse(esito.Tipo.Codice),
                            Valore = esito.EsitoValore.Match(e => e.Valore.Match(s => s, () => default(string)), () => default(string))
                        },
                        () => null);
                    break;
                // Tyre controls get the fixed code "PN" and the tyre category whatever the stored
                // control holds. Four groups are then appended to Pneumatici in this order: in-use
                // front, in-use rear, removed front, removed rear.
                case TipoControlloMasterCheckQueryModel.Pneumatici:
                    controlloMasterCheckQueryModel.Tipo = TipoControlloMasterCheckQueryModel.Pneumatici;
                    controlloMasterCheckQueryModel.Codice = "PN";
                    controlloMasterCheckQueryModel.CategoriaControllo = CategoriaControlloMasterCheck.Pneumatici.Codice;

                    for (var i = 0; i < numeroPneumaticiAnteriori; i++)
                    {
                        var controlloPneumatico = new ControlloPneumaticoQueryModel();
                        controlloPneumatico.TipoPneumatico = TipoPneumatico.InUso;
                        // Only index 0 is left. Every later front index maps to right, so a count
                        // of 2 gives left then right, and a count of 3 gives left, right, right.
                        controlloPneumatico.Posizione = i == 0 ? PosizionePneumatico.AnterioreSinistro : PosizionePneumatico.AnterioreDestro;
                        // In-use tyres are the sheet's tyres whose Tipo is not "S". The first one
                        // at the wanted position is taken. Repeated positions, such as a third
                        // front index, resolve to the same tyre.
                        var pneumatico = scheda.Pneumatici
                            .Where(p => p.Tipo != "S")
                            .FirstOrDefault(p => p.Posizione == (i == 0 ? PosizionePneumaticoControllo.AnterioreSinistro : PosizionePneumaticoControllo.AnterioreDestro));
                        // Finds the recorded in-use tyre check whose IdPneumatico equals the
                        // tyre's id. When no tyre was found, the predicate is false for every
                        // element, so controllo is null.
                        var controllo = mc.ControlloPneumatici.ControlliPneumaticiInUso
                            .FirstOrDefault(cp => pneumatico != null && cp.IdPneumatico == pneumatico.Id);
                        // Guid.Empty marks a position with no matching tyre on the sheet.
                        controlloPneumatico.IdPneumatico = pneumatico != null ? pneumatico.Id.Value : Guid.Empty;
                        // Sub-controls are added in a fixed order: new, category, brand, size,
                        // model, DOT, wear, condition, and then valves when present. A missing
                        // tyre passes false for Nuovo and an empty Nothing for wear.
                        controlloPneumatico.Controlli.Add(CreateControlloNuovo(pneumaticiInSolaLettura, pneumatico?.Nuovo ?? false));
                        controlloPneumatico.Controlli.Add(CreateControlloCategoria(pneumaticiInSolaLettura, pneumatico));
                        // CreateControlloMarca returns a task. Reading Result blocks until it
                        // completes, and a faulted task surfaces here as an AggregateException.
                        controlloPneumatico.Controlli.Add(CreateControlloMarca(pneumaticiInSolaLettura, pneumatico).Result);
                        controlloPneumatico.Controlli.Add(CreateControlloMisura(pneumaticiInSolaLettura, pneumatico));
                        controlloPneumatico.Controlli.Add(CreateControlloModello(pneumaticiInSolaLettura, pneumatico));
                        controlloPneumatico.Controlli.Add(CreateControlloDOT(pneumaticiInSolaLettura, pneumatico));
                        controlloPneumatico.Controlli.Add(CreateControlloUsura(pneumatico?.Usura ?? new Nothing<UsuraPneumatico>(), false, false));
                        // controllo may be null at this point, and it is passed on unchanged to
                        // the condition helper and the valve helper.
                        controlloPneumatico.Controlli.Add(CreateControlloCondizioneConformita(controllo, false));
                        if (valvoleElettronichePresenti)
                        {
                            controlloPneumatico.Controlli.Add(CreateControlloValvoleElettroniche(controllo));
                        }
                        controlloMasterCheckQueryModel.Pneumatici.Add(controlloPneumatico);
                    }

                    for (var i = 0; i < numeroPneumaticiPosteriori; i++)
                    {
                        var controlloPneumatico = new ControlloPneumaticoQueryModel();
                        controlloPneumatico.TipoPneumatico = TipoPneumatico.InUso;
                        // Rear positions alternate by parity. A count of 4 gives left, right,
                        // left, right, and a count of 2 gives left, right.
                        controlloPneumatico.Posizione = i % 2 == 0 ? PosizionePneumatico.PosterioreSinistro : PosizionePneumatico.PosterioreDestro;
                        // With more than two rear tyres, each side's lookup returns the first tyre
                        // found at that position. Entries that share a side therefore get the same
                        // tyre and the same check.
                        var pneumatico = scheda.Pneumatici
                            .Where(p => p.Tipo != "S")
                            .FirstOrDefault(p => p.Posizione == (i % 2 == 0 ? PosizionePneumaticoControllo.PosterioreSinistro : PosizionePneumaticoControllo.PosterioreDestro));
                        var controllo = mc.ControlloPneumatici.ControlliPneumaticiInUso
                            .FirstOrDefault(cp => pneumatico != null && cp.IdPneumatico == pneumatico.Id);
                        controlloPneumatico.IdPneumatico = pneumatico != null ? pneumatico.Id.Value : Guid.Empty;
                        controlloPneumatico.Controlli.Add(CreateControlloNuovo(pneumaticiInSolaLettura, pneumatico?.Nuovo ?? false));
                        controlloPneumatico.Controlli.Add(CreateControlloCategoria(pneumaticiInSolaLettura, pneumatico));
                        controlloPneumatico.Controlli.Add(CreateControlloMarca(pneumaticiInSolaLettura, pneumatico).Result);
                        controlloPneumatico.Controlli.Add(CreateControlloMisura(pneumaticiInSolaLettura, pneumatico));
                        controlloPneumatico.Controlli.Add(CreateControlloModello(pneumaticiInSolaLettura, pneumatico));
                        controlloPneumatico.Controlli.Add(CreateControlloDOT(pneumaticiInSolaLettura, pneumatico));
                        controlloPneumatico.Controlli.Add(CreateControlloUsura(pneumatico?.Usura ?? new Nothing<UsuraPneumatico>(), false, false));
                        controlloPneumatico.Controlli.Add(CreateControlloCondizioneConformita(controllo, false));
                        if (valvoleElettronichePresenti)
                        {
                            controlloPneumatico.Controlli.Add(CreateControlloValvoleElettroniche(controllo));
                        }
                        controlloMasterCheckQueryModel.Pneumatici.Add(controlloPneumatico);
                    }

                    // Removed tyres use TipoPneumatico.Smontato and the same left-for-index-0
                    // front mapping as the in-use loop.
                    for (var i = 0; i < numeroPneumaticiAnteriori; i++)
                    {
                        var controlloPneumatico = new ControlloPneumaticoQueryModel();
                        controlloPneumatico.TipoPneumatico = TipoPneumatico.Smontato;
                        controlloPneumatico.Posizione = i == 0 ? PosizionePneumatico.AnterioreSinistro : PosizionePneumatico.AnterioreDestro;
                        // Removed tyres are those with Tipo "S" at the wanted position. This is a
                        // deferred query, so each FirstOrDefault below enumerates it again.
                        var pneumaticiSmontati = scheda.Pneumatici
                            .Where(p => p.Tipo == "S")
                            .Where(p => p.Posizione == (i == 0 ? PosizionePneumaticoControllo.AnterioreSinistro : PosizionePneumaticoControllo.AnterioreDestro));
                        // Prefers the most completely filled removed tyre. The candidates are
                        // tried in turn: destination, rim type and location all set; then
                        // destination and rim type; then destination only; then any tyre with an
                        // id. For example, if tyre A has only Destinazione and tyre B has
                        // Destinazione and TipoCerchio, B is chosen.
                        var pneumatico = pneumaticiSmontati.FirstOrDefault(p => p.Destinazione != null && p.TipoCerchio != null && p.Ubicazione != null)
                            ?? pneumaticiSmontati.FirstOrDefault(p => p.Destinazione != null && p.TipoCerchio != null)
                            ?? pneumaticiSmontati.FirstOrDefault(p => p.Destinazione != null)
                            ?? pneumaticiSmontati.FirstOrDefault(p => p.Id != null);
                        // Removed tyres are matched against ControlliPneumaticiSmontati rather
                        // than the in-use checks. Null follows when no tyre was selected.
                        var controllo = mc.ControlloPneumatici.ControlliPneumaticiSmontati
                            .FirstOrDefault(cp => pneumatico != null && cp.IdPneumatico == pneumatico.Id);
                        controlloPneumatico.IdPneumatico = pneumatico != null ? pneumatico.Id.Value : Guid.Empty;
                        // The new flag is always false for removed tyres, whatever the sheet
                        // records.
                        controlloPneumatico.Controlli.Add(CreateControlloNuovo(pneumaticiInSolaLettura, false));
                        controlloPneumatico.Controlli.Add(CreateControlloCategoria(pneumaticiInSolaLettura, pneumatico));
                        controlloPneumatico.Controlli.Add(CreateControlloMarca(pneumaticiInSolaLettura, pneumatico).Result);
                        controlloPneumatico.Controlli.Add(CreateControlloMisura(pneumaticiInSolaLettura, pneumatico));
                        controlloPneumatico.Controlli.Add(CreateControlloModello(pneumaticiInSolaLettura, pneumatico));
                        controlloPneumatico.Controlli.Add(CreateControlloDOT(pneumaticiInSolaLettura, pneumatico));
                        controlloPneumatico.Controlli.Add(CreateControlloUsura(pneumatico?.Usura ?? new Nothing<UsuraPneumatico>(), false, false));
                        controlloPneumatico.Controlli.Add(CreateControlloCondizioneConformita(controllo, false));
                        if (valvoleElettronichePresenti)
                        {
                            controlloPneumatico.Controlli.Add(CreateControlloValvoleElettroniche(controllo));
                        }
                        // Removed tyres get three extra destination controls after the shared
                        // ones. Each receives null when no tyre was selected.
                        controlloPneumatico.Controlli.Add(CreateControlloDestinazioneSmontato(pneumatico?.Destinazione));
                        controlloPneumatico.Controlli.Add(CreateControlloDestinazioneTipoCerchio(pneumatico?.TipoCerchio));
                        controlloPneumatico.Controlli.Add(CreateControlloDestinazioneUbicazione(pneumatico?.Ubicazione));
                        controlloMasterCheckQueryModel.Pneumatici.Add(controlloPneumatico);
                    }

                    // Same selection and control set as the removed front loop, but with rear
                    // positions alternating by parity like the in-use rear loop.
                    for (var i = 0; i < numeroPneumaticiPosteriori; i++)
                    {
                        var controlloPneumatico = new ControlloPneumaticoQueryModel();
                        controlloPneumatico.TipoPneumatico = TipoPneumatico.Smontato;
                        controlloPneumatico.Posizione = i % 2 == 0 ? PosizionePneumatico.PosterioreSinistro : PosizionePneumatico.PosterioreDestro;
                        var pneumaticiSmontati = scheda.Pneumatici
                            .Where(p => p.Tipo == "S")
                            .Where(p => p.Posizione == (i % 2 == 0 ? PosizionePneumaticoControllo.PosterioreSinistro : PosizionePneumaticoControllo.PosterioreDestro));
                        var pneumatico = pneumaticiSmontati.FirstOrDefault(p => p.Destinazione != null && p.TipoCerchio != null && p.Ubicazione != null)
                            ?? pneumaticiSmontati.FirstOrDefault(p => p.Destinazione != null && p.TipoCerchio != null)
                            ?? pneumaticiSmontati.FirstOrDefault(p => p.Destinazione != null)
                            ?? pneumaticiSmontati.FirstOrDefault(p => p.Id != null);
                        var controllo = mc.ControlloPneumatici.ControlliPneumaticiSmontati
                            .FirstOrDefault(cp => pneumatico != null && cp.IdPneumatico == pneumatico.Id);
                        controlloPneumatico.IdPneumatico = pneumatico != null ? pneumatico.Id.Value : Guid.Empty;
                        controlloPneumatico.Controlli.Add(CreateControlloNuovo(pneumaticiInSolaLettura, false));
                        controlloPneumatico.Controlli.Add(CreateControlloCategoria(pneumaticiInSolaLettura, pneumatico));
                        controlloPneumatico.Controlli.Add(CreateControlloMarca(pneumaticiInSolaLettura, pneumatico).Result);
                        controlloPneumatico.Controlli.Add(CreateControlloMisura(pneumaticiInSolaLettura, pneumatico));
                        controlloPneumatico.Controlli.Add(CreateControlloModello(pneumaticiInSolaLettura, pneumatico));
                        controlloPneumatico.Controlli.Add(CreateControlloDOT(pneumaticiInSolaLettura, pneumatico));
                        controlloPneumatico.Controlli.Add(CreateControlloUsura(pneumatico?.Usura ?? new Nothing<UsuraPneumatico>(), false, false));
                        controlloPneumatico.Controlli.Add(CreateControlloCondizioneConformita(controllo, false));
                        if (valvoleElettronichePresenti)
                        {
                            controlloPneumatico.Controlli.Add(CreateControlloValvoleElettroniche(controllo));
                        }
                        controlloPneumatico.Controlli.Add(CreateControlloDestinazioneSmontato(pneumatico?.Destinazione));
                        controlloPneumatico.Controlli.Add(CreateControlloDestinazioneTipoCerchio(pneumatico?.TipoCerchio));
                        controlloPneumatico.Controlli.Add(CreateControlloDestinazioneUbicazione(pneumatico?.Ubicazione));
                        controlloMasterCheckQueryModel.Pneumatici.Add(controlloPneumatico);
                    }
                    break;
                // Brake controls get code "FR" and the braking/suspension category. One entry is
                // made per front and per rear tyre index, and each is matched against the recorded
                // brake checks by position.
                case TipoControlloMasterCheckQueryModel.Freni:
                    controlloMasterCheckQueryModel.Tipo = TipoControlloMasterCheckQueryModel.Freni;
                    controlloMasterCheckQueryModel.Codice = "FR";
                    controlloMasterCheckQueryModel.CategoriaControllo = CategoriaControlloMasterCheck.FrenanteSospensioni.Codice;

                    for (var i = 0; i < numeroPneumaticiAnteriori; i++)
                    {
                        var controlloFreno = new ControlloFrenoQueryModel();
                        controlloFreno.Posizione = i == 0 ? PosizionePneumatico.AnterioreSinistro : PosizionePneumatico.AnterioreDestro;
                        // The brake check is looked up by wheel position only. controllo is null
                        // when no check exists for that position, and it is passed to each helper
                        // as is.
                        var controllo = mc.ControlloFreni.ControlliFreni
                            .FirstOrDefault(f => f.PosizionePneumatico == (i == 0 ? PosizionePneumaticoControllo.AnterioreSinistro : PosizionePneumaticoControllo.AnterioreDestro));
                        controlloFreno.Controlli.Add(CreateControlloInSostituzione(controllo));
                        controlloFreno.Controlli.Add(CreateControlloDiscoFreno(controllo));
                        controlloFreno.Controlli.Add(CreateControlloPastigliaFreno(controllo, false));
                        controlloMasterCheckQueryModel.Freni.Add(controlloFreno);
                    }

                    for (var i = 0; i < numeroPneumaticiPosteriori; i++)
                    {
                        var controlloFreno = new ControlloFrenoQueryModel();
                        // Rear brake positions use i == 0 rather than parity. A rear count of 4
                        // gives left, right, right, right, unlike the tyre loops.
                        controlloFreno.Posizione = i == 0 ? PosizionePneumatico.PosterioreSinistro : PosizionePneumatico.PosterioreDestro;
                        var controllo = mc.ControlloFreni.ControlliFreni
                            .FirstOrDefault(f => f.PosizionePneumatico == (i == 0 ? PosizionePneumaticoControllo.PosterioreSinistro : PosizionePneumaticoControllo.PosterioreDestro));
                        controlloFreno.Controlli.Add(CreateControlloInSostituzione(controllo));
                        // Rear brakes also get a drum control, placed between the replacement
                        // control and the disc control. Front brakes have no drum control.
                        controlloFreno.Controlli.Add(CreateControlloATamburo(controllo));
                        controlloFreno.Controlli.Add(CreateControlloDiscoFreno(controllo));
                        controlloFreno.Controlli.Add(CreateControlloPastigliaFreno(controllo, false));
                        controlloMasterCheckQueryModel.Freni.Add(controlloFreno);
                    }
                    break;
                // Lamp controls get code "LA" and the wiper/lamp category. They are laid out as
                // front, side and rear groups, and each group has numeroPneumaticiAnteriori
                // entries. A single central rear group follows.
                case TipoControlloMasterCheckQueryModel.Lampade:
                    controlloMasterCheckQueryModel.Tipo = TipoControlloMasterCheckQueryModel.Lampade;
                    controlloMasterCheckQueryModel.Codice = "LA";
                    controlloMasterCheckQueryModel.CategoriaControllo = CategoriaControlloMasterCheck.TergiLampade.Codice;

                    for (var i = 0; i < numeroPneumaticiAnteriori; i++)
                    {
                        var controlloLampade = new ControlloLampadeQueryModel();
                        // The query-model position enum has its own member names, which differ
                        // from the domain enum, so each position is mapped explicitly to its
                        // domain counterpart for the lookup.
                        controlloLampade.Posizione = i == 0 ? PosizioneLampada.AnterioreSinistra : PosizioneLampada.AnterioreDestra;
                        // A lamp record is looked up per position. It may be null, and it is
                        // passed to CreateControlloLampada together with a key string and a
                        // localized label.
                        var lampada = mc.ControlloLampade.Lampade
                            .FirstOrDefault(l => l.Posizione == (i == 0 ? PosizioneLampadaControllo.AnterioreSinistro : PosizioneLampadaControllo.AnterioreDestro));
                        // The front group has seven lamp controls in this fixed order. The rear
                        // group has five, and both end with "Altro".
                        controlloLampade.Controlli.Add(CreateControlloLampada(lampada, "Abbagliante", Resources.MasterCheckQuery.Abbagliante));
                        controlloLampade.Controlli.Add(CreateControlloLampada(lampada, "Anabbagliante", Resources.MasterCheckQuery.Anabbagliante));
                        controlloLampade.Controlli.Add(CreateControlloLampada(lampada, "IndicatoreDiDirezione", Resources.MasterCheckQuery.IndicatoreDiDirezione));
                        controlloLampade.Controlli.Add(CreateControlloLampada(lampada, "Fendinebbia", Resources.MasterCheckQuery.Fendinebbia));
                        controlloLampade.Controlli.Add(CreateControlloLampada(lampada, "Curva", Resources.MasterCheckQuery.Curva));
                        controlloLampade.Controlli.Add(CreateControlloLampada(lampada, "LucePosizione", Resources.MasterCheckQuery.LucePosizione));
                        controlloLampade.Controlli.Add(CreateControlloLampada(lampada, "Altro", Resources.MasterCheckQuery.Altro));
                        controlloMasterCheckQueryModel.Lampade.Add(controlloLampade);
                    }

                    // The side group carries only two controls, the side indicator and "Altro",
                    // for each index.
                    for (var i = 0; i < numeroPneumaticiAnteriori; i++)
                    {
                        var controlloLampade = new ControlloLampadeQueryModel();
                        controlloLampade.Posizione = i == 0 ? PosizioneLampada.LateraleSinistra : PosizioneLampada.LateraleDestra;
                        var lampada = mc.ControlloLampade.Lampade
                            .FirstOrDefault(l => l.Posizione == (i == 0 ? PosizioneLampadaControllo.LateraleSinistro : PosizioneLampadaControllo.LateraleDestro));
                        controlloLampade.Controlli.Add(CreateControlloLampada(lampada, "DirezioneLaterale", Resources.MasterCheckQuery.DirezioneLaterale));
                        controlloLampade.Controlli.Add(CreateControlloLampada(lampada, "Altro", Resources.MasterCheckQuery.Altro));
                        controlloMasterCheckQueryModel.Lampade.Add(controlloLampade);
                    }

                    for (var i = 0; i < numeroPneumaticiAnteriori; i++)
                    {
                        var controlloLampade = new ControlloLampadeQueryModel();
                        controlloLampade.Posizione = i == 0 ? PosizioneLampada.PosterioreSinistra : PosizioneLampada.PosterioreDestra;
                        var lampada = mc.ControlloLampade.Lampade
                            .FirstOrDefault(l => l.Posizione == (i == 0 ? PosizioneLampadaControllo.PosterioreSinistro : PosizioneLampadaControllo.PosterioreDestro));
                        controlloLampade.Controlli.Add(CreateControlloLampada(lampada, "Posizione", Resources.MasterCheckQuery.Posizione));
                        controlloLampade.Controlli.Add(CreateControlloLampada(lampada, "Freno", Resources.MasterCheckQuery.Freno));
                        controlloLampade.Controlli.Add(CreateControlloLampada(lampada, "Retromarcia", Resources.MasterCheckQuery.Retromarcia));
                        // This rear key differs from the front group's "IndicatoreDiDirezione"
                        // key, although it shows the same localized label.
                        controlloLampade.Controlli.Add(CreateControlloLampada(lampada, "IndicazioneDiDirezione", Resources.MasterCheckQuery.IndicatoreDiDirezione));
                        controlloLampade.Controlli.Add(CreateControlloLampada(lampada, "Altro", Resources.MasterCheckQuery.Altro));
                        controlloMasterCheckQueryModel.Lampade.Add(controlloLampade);
                    }

                    // The central group is added exactly once, independent of the tyre counts. It
                    // uses the domain's Centrale lamp record and is presented as the rear-central
                    // position.
                    var controlloLampadeCentrali = new ControlloLampadeQueryModel();
                    var lampadaCentrale = mc.ControlloLampade.Lampade
                        .FirstOrDefault(l => l.Posizione == PosizioneLampadaControllo.Centrale);
                    controlloLampadeCentrali.Posizione = PosizioneLampada.PosterioreCentrale;
                    controlloLampadeCentrali.Controlli.Add(CreateControlloLampada(lampadaCentrale, "FrenoCentrale", Resources.MasterCheckQuery.FrenoCentrale));
                    controlloLampadeCentrali.Controlli.Add(CreateControlloLampada(lampadaCentrale, "Targa", Resources.MasterCheckQuery.Targa));
                    controlloLampadeCentrali.Controlli.Add(CreateControlloLampada(lampadaCentrale, "Altro", Resources.MasterCheckQuery.Altro));
                    controlloMasterCheckQueryModel.Lampade.Add(controlloLampadeCentrali);
                    break;
            }

            // Every stored control produces exactly one entry here, including types not handled by
            // the switch, so the result has as many items as mc.Controlli.
            controlliMasterCheckQueryModel.Add(controlloMasterCheckQueryModel);
        }

        return controlliMasterCheckQueryModel;
    }
}
