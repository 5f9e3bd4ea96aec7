/*
 * Builds the read model for the tyre and brake sections of a master check, with one entry per
 * wheel position set by the vehicle type and filled with sub-controls. Both methods read shared
 * instance state: dettaglioVeicolo (vehicle type, TPMS flag), masterCheck (configured controls and
 * recorded per-tyre and per-brake results) and, for tyres, schedaDiLavoro (read-only and
 * sale/seasonal-change flags). That state must be populated before either method is called.
 * Positions are visited front first, then rear, and sub-controls are appended to each entry in the
 * order the result exposes them. A light flag trims both sections down to wear and pad checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public partial class MasterCheckQuery : EFAggregateRootQuery<MasterCheck>, IMasterCheckQuery
    {
        /// <summary>
        /// Returns the tyre section. When masterCheck has no control of type Pneumatici, the model
        /// keeps its defaults apart from whatever ValidaControlloSpeciale sets. Otherwise it
        /// appends front in-use, rear in-use, and then, in full mode only, front removed and rear
        /// removed entries. For a car that gives 2+2 in-use plus 2+2 removed, eight entries, while
        /// light mode yields only the four in-use ones.
        /// </summary>
        private ControlloMasterCheckQueryModel CreaControlloPneumatici(bool isLight = false)
        {
            // Default layout of two tyres per axle; any vehicle type other than the two checked
            // below keeps it.
            int numeroPneumaticiAnteriori = 2;
            int numeroPneumaticiPosteriori = 2;

            // A motorcycle gets one tyre per axle, so each loop runs once. A light transport
            // vehicle gets two front and four rear, which gives six in-use entries.
            if (dettaglioVeicolo.Tipo == TipoVeicolo.Moto.Codice)
            {
                numeroPneumaticiAnteriori = 1;
                numeroPneumaticiPosteriori = 1;
            }
            else if (dettaglioVeicolo.Tipo == TipoVeicolo.TrasportoLeggero.Codice)
            {
                numeroPneumaticiAnteriori = 2;
                numeroPneumaticiPosteriori = 4;
            }

            var valvoleElettronicheTpms = dettaglioVeicolo.ValvoleElettronicheTpms;
            // A null TPMS flag counts as false, so the valve control is added only when the
            // vehicle detail explicitly says true.
            var mostraValvoleElettroniche = valvoleElettronicheTpms.HasValue && valvoleElettronicheTpms.Value;

            // Passed to every identification control (new, category, brand, size, model, DOT) so
            // they follow the work sheet's read-only state; the wear, conformity and valve
            // controls do not receive it.
            var inSolaLettura = schedaDiLavoro.LavoriEPneumaticiInSolaLettura;
            var controllo = masterCheck.Controlli.FirstOrDefault(m => m.Tipo == TipoModelloControlloMasterCheck.Pneumatici);

            var controlloPneumaticiModel = new ControlloMasterCheckQueryModel();

            if (controllo is not null)
            {
                // Flags pending tyre work: true when a sale is on the sheet but not yet handled,
                // or a seasonal change is on it but not yet handled. For example, Vendita true and
                // VenditaGestita false give true whatever the seasonal flags are.
                controlloPneumaticiModel.PneumaticiDaGestire = (schedaDiLavoro.Vendita && !schedaDiLavoro.VenditaGestita)
                                                               || (schedaDiLavoro.CambioStagionale && !schedaDiLavoro.CambioStagionaleGestito);
                controlloPneumaticiModel.CambioStagionale = schedaDiLavoro.CambioStagionale;
                controlloPneumaticiModel.Obbligatorio = controllo.Obbligatorio;
                controlloPneumaticiModel.Tipo = TipoControlloMasterCheckQueryModel.Pneumatici;
                controlloPneumaticiModel.Codice = "PN";
                controlloPneumaticiModel.CategoriaControllo = CategoriaControlloMasterCheck.Pneumatici.Codice;

                // One entry per front position; the index together with the count lets the getter
                // and GetPosizioneQueryModels pick the slot.
                for (int i = 0; i < numeroPneumaticiAnteriori; i++)
                {
                    // May return null for an empty position. Every use below is null-conditional,
                    // so an empty slot still produces an entry, with IdPneumatico set to
                    // Guid.Empty.
                    var pneumatico = GetAnteriorePneumatico(i, numeroPneumaticiAnteriori);

                    var controlloPneumatico = new ControlloPneumaticoQueryModel
                    {
                        TipoPneumatico = TipoPneumatico.InUso,
                        Posizione = GetPosizioneQueryModels(i, numeroPneumaticiAnteriori, true),
                        IdPneumatico = pneumatico?.Id.Value ?? Guid.Empty
                    };

                    // Recorded result for this in-use tyre, matched by tyre id; it is null when
                    // nothing was recorded, and the conformity and valve controls receive that
                    // null as is.
                    var controlloPneumaticoValueObject = masterCheck.ControlloPneumatici.ControlliPneumaticiInUso.FirstOrDefault(m => m.IdPneumatico == pneumatico?.Id);
                    // A missing tyre is treated as not new.
                    var pneumaticoNuovo = pneumatico?.Nuovo ?? false;

                    // Full mode only: identification controls, appended in a fixed order.
                    if (!isLight)
                    {
                        controlloPneumatico.Controlli.Add(CreateControlloNuovo(inSolaLettura, pneumaticoNuovo));

                        controlloPneumatico.Controlli.Add(CreateControlloCategoria(inSolaLettura, pneumatico));

                        // The brand control comes from an asynchronous call, and .Result blocks
                        // until it completes.
                        controlloPneumatico.Controlli.Add(CreateControlloMarca(inSolaLettura, pneumatico).Result);

                        controlloPneumatico.Controlli.Add(CreateControlloMisura(inSolaLettura, pneumatico));

                        controlloPneumatico.Controlli.Add(CreateControlloModello(inSolaLettura, pneumatico));

                        controlloPneumatico.Controlli.Add(CreateControlloDOT(inSolaLettura, pneumatico));
                    }

                    // Wear is the only control built in both modes. A missing tyre passes an empty
                    // Nothing<UsuraPneumatico> instead of null, and isLight and the new flag are
                    // forwarded so the control can adapt.
                    controlloPneumatico.Controlli.Add(CreateControlloUsura(pneumatico != null ? pneumatico.Usura : new Nothing<UsuraPneumatico>(), isLight, pneumaticoNuovo));

                    if (!isLight)
                    {
                        // Conformity reuses the recorded result found above.
                        controlloPneumatico.Controlli.Add(CreateControlloCondizioneConformita(controlloPneumaticoValueObject, pneumaticoNuovo));

                        if (mostraValvoleElettroniche)
                        {
                            controlloPneumatico.Controlli.Add(CreateControlloValvoleElettroniche(controlloPneumaticoValueObject));
                        }
                    }

                    controlloPneumaticiModel.Pneumatici.Add(controlloPneumatico);
                }

                // Rear in-use tyres repeat the front sequence, using the rear getter and passing
                // false as the front flag to GetPosizioneQueryModels, so entries differ only by
                // axle.
                for (int i = 0; i < numeroPneumaticiPosteriori; i++)
                {
                    var pneumatico = GetPosterioirePneumatico(i, numeroPneumaticiPosteriori);

                    var controlloPneumatico = new ControlloPneumaticoQueryModel
                    {
                        TipoPneumatico = TipoPneumatico.InUso,
                        Posizione = GetPosizioneQueryModels(i, numeroPneumaticiPosteriori, false),
                        IdPneumatico = pneumatico?.Id.Value ?? Guid.Empty
                    };

                    var controlloPneumaticoValueObject = masterCheck.ControlloPneumatici.ControlliPneumaticiInUso.FirstOrDefault(m => m.IdPneumatico == pneumatico?.Id);
                    var pneumaticoNuovo = pneumatico?.Nuovo ?? false;

                    if (!isLight)
                    {
                        controlloPneumatico.Controlli.Add(CreateControlloNuovo(inSolaLettura, pneumaticoNuovo));

                        controlloPneumatico.Controlli.Add(CreateControlloCategoria(inSolaLettura, pneumatico));

                        controlloPneumatico.Controlli.Add(CreateControlloMarca(inSolaLettura, pneumatico).Result);

                        controlloPneumatico.Controlli.Add(CreateControlloMisura(inSolaLettura, pneumatico));

                        controlloPneumatico.Controlli.Add(CreateControlloModello(inSolaLettura, pneumatico));

                        controlloPneumatico.Controlli.Add(CreateControlloDOT(inSolaLettura, pneumatico));
                    }

                    controlloPneumatico.Controlli.Add(CreateControlloUsura(pneumatico != null ? pneumatico.Usura : new Nothing<UsuraPneumatico>(), isLight, pneumaticoNuovo));

                    if (!isLight)
                    {
                        controlloPneumatico.Controlli.Add(CreateControlloCondizioneConformita(controlloPneumaticoValueObject, pneumaticoNuovo));

                        if (mostraValvoleElettroniche)
                        {
                            controlloPneumatico.Controlli.Add(CreateControlloValvoleElettroniche(controlloPneumaticoValueObject));
                        }
                    }

                    controlloPneumaticiModel.Pneumatici.Add(controlloPneumatico);
                }

                // Removed tyres appear only in full mode. Each entry is marked
                // TipoPneumatico.Smontato but uses the same position layout as the in-use ones, so
                // a car gets two front and two rear removed entries even when positions are empty.
                if (!isLight)
                {
                    for (int i = 0; i < numeroPneumaticiAnteriori; i++)
                    {
                        // The removed tyre at this position; null when there is none.
                        var pneumatico = GetSteroAnteriorePneumatico(i, numeroPneumaticiAnteriori);

                        var controlloPneumatico = new ControlloPneumaticoQueryModel
                        {
                            TipoPneumatico = TipoPneumatico.Smontato,
                            Posizione = GetPosizioneQueryModels(i, numeroPneumaticiAnteriori, true),
                            IdPneumatico = pneumatico?.Id.Value ?? Guid.Empty
                        };

                        // Removed tyres are matched against ControlliPneumaticiSmontati rather
                        // than the in-use results, so the recorded results of in-use and removed
                        // tyres stay separate even for the same position.
                        var controlloPneumaticoValueObject = masterCheck.ControlloPneumatici.ControlliPneumaticiSmontati.FirstOrDefault(m => m.IdPneumatico == pneumatico?.Id);

                        // A removed tyre is always presented as not new, here and for wear and
                        // conformity below.
                        controlloPneumatico.Controlli.Add(CreateControlloNuovo(inSolaLettura, false));

                        controlloPneumatico.Controlli.Add(CreateControlloCategoria(inSolaLettura, pneumatico));

                        controlloPneumatico.Controlli.Add(CreateControlloMarca(inSolaLettura, pneumatico).Result);

                        controlloPneumatico.Controlli.Add(CreateControlloMisura(inSolaLettura, pneumatico));

                        controlloPneumatico.Controlli.Add(CreateControlloModello(inSolaLettura, pneumatico));

                        controlloPneumatico.Controlli.Add(CreateControlloDOT(inSolaLettura, pneumatico));

                        controlloPneumatico.Controlli.Add(CreateControlloUsura(pneumatico != null ? pneumatico.Usura : new Nothing<UsuraPneumatico>(), isLight: false, isNuovo: false));

                        controlloPneumatico.Controlli.Add(CreateControlloCondizioneConformita(controlloPneumaticoValueObject, isNuovo: false));
                        
                        if (mostraValvoleElettroniche)
                        {
                            controlloPneumatico.Controlli.Add(CreateControlloValvoleElettroniche(controlloPneumaticoValueObject));
                        }

                        // Three destination controls follow, only for removed tyres: destination,
                        // rim type and location. Each receives null when the position is empty.
                        controlloPneumatico.Controlli.Add(CreateControlloDestinazioneSmontato(pneumatico?.Destinazione));

                        controlloPneumatico.Controlli.Add(CreateControlloDestinazioneTipoCerchio(pneumatico?.TipoCerchio));

                        controlloPneumatico.Controlli.Add(CreateControlloDestinazioneUbicazione(pneumatico?.Ubicazione));

                        controlloPneumaticiModel.Pneumatici.Add(controlloPneumatico);
                    }

                    for (int i = 0; i < numeroPneumaticiPosteriori; i++)
                    {
                        // Rear removed tyres follow the same sequence as the front ones, using the
                        // rear getter.
                        var pneumatico = GetSteroPosterioirePneumatico(i, numeroPneumaticiPosteriori);

                        var controlloPneumatico = new ControlloPneumaticoQueryModel
                        {
                            TipoPneumatico = TipoPneumatico.Smontato,
                            Posizione = GetPosizioneQueryModels(i, numeroPneumaticiPosteriori, false),
                            IdPneumatico = pneumatico?.Id.Value ?? Guid.Empty
                        };

                        var controlloPneumaticoValueObject = masterCheck.ControlloPneumatici.ControlliPneumaticiSmontati.FirstOrDefault(m => m.IdPneumatico == pneumatico?.Id);

                        controlloPneumatico.Controlli.Add(CreateControlloNuovo(inSolaLettura, false));

                        controlloPneumatico.Controlli.Add(CreateControlloCategoria(inSolaLettura, pneumatico));

                        controlloPneumatico.Controlli.Add(CreateControlloMarca(inSolaLettura, pneumatico).Result);

                        controlloPneumatico.Controlli.Add(CreateControlloMisura(inSolaLettura, pneumatico));

                        controlloPneumatico.Controlli.Add(CreateControlloModello(inSolaLettura, pneumatico));

                        controlloPneumatico.Controlli.Add(CreateControlloDOT(inSolaLettura, pneumatico));

                        controlloPneumatico.Controlli.Add(CreateControlloUsura(pneumatico != null ? pneumatico.Usura : new Nothing<UsuraPneumatico>(), isLight: false, isNuovo: false));

                        controlloPneumatico.Controlli.Add(CreateControlloCondizioneConformita(controlloPneumaticoValueObject, isNuovo: false));
                        
                        if (mostraValvoleElettroniche)
                        {
                            controlloPneumatico.Controlli.Add(CreateControlloValvoleElettroniche(controlloPneumaticoValueObject));
                        }
                        
                        controlloPneumatico.Controlli.Add(CreateControlloDestinazioneSmontato(pneumatico?.Destinazione));

                        controlloPneumatico.Controlli.Add(CreateControlloDestinazioneTipoCerchio(pneumatico?.TipoCerchio));

                        controlloPneumatico.Controlli.Add(CreateControlloDestinazioneUbicazione(pneumatico?.Ubicazione));

                        controlloPneumaticiModel.Pneumatici.Add(controlloPneumatico);
                    }
                }
            }

            // Runs in both modes, and also when the tyre control is not configured, with the light
            // flag forwarded.
            controlloPneumaticiModel.ValidaControlloSpeciale(isLight);

            return controlloPneumaticiModel;
        }

        /// <summary>
        /// Returns the brake section, with one entry per wheel position and the same axle counts as
        /// the tyre section. customer selects an extra set of disc measurement controls; it
        /// defaults to empty and may be null.
        /// </summary>
        private ControlloMasterCheckQueryModel CreaControlloFreni(bool isLight = false, string customer = "")
        {
            int numeroPneumaticiAnteriori = 2;
            int numeroPneumaticiPosteriori = 2;

            if (dettaglioVeicolo.Tipo == TipoVeicolo.Moto.Codice)
            {
                numeroPneumaticiAnteriori = 1;
                numeroPneumaticiPosteriori = 1;
            }
            else if (dettaglioVeicolo.Tipo == TipoVeicolo.TrasportoLeggero.Codice)
            {
                numeroPneumaticiAnteriori = 2;
                numeroPneumaticiPosteriori = 4;
            }

            // Without a configured Freni control, the model keeps its defaults and has no brake
            // entries.
            var controllo = masterCheck.Controlli.FirstOrDefault(m => m.Tipo == TipoModelloControlloMasterCheck.Freni);

            var controlloFreniQueryModel = new ControlloMasterCheckQueryModel();

            if (controllo is not null)
            {
                controlloFreniQueryModel.Obbligatorio = controllo.Obbligatorio;
                controlloFreniQueryModel.Tipo = TipoControlloMasterCheckQueryModel.Freni;
                controlloFreniQueryModel.Codice = "FR";
                controlloFreniQueryModel.CategoriaControllo = CategoriaControlloMasterCheck.FrenanteSospensioni.Codice;

                // Front brakes: the index and count pick the position exactly as for tyres.
                for (int i = 0; i < numeroPneumaticiAnteriori; i++)
                {
                    var freno = new ControlloFrenoQueryModel
                    {
                        Posizione = GetPosizioneQueryModels(i, numeroPneumaticiAnteriori, true),
                    };

                    // Finds the recorded brake result by comparing each stored wheel position with
                    // the value object built for this index; GetPosizioneValueObjects is evaluated
                    // once per element compared. The result is null when nothing matches, and that
                    // null is passed to every control builder.
                    var controlloFreno = masterCheck.ControlloFreni.ControlliFreni.FirstOrDefault(m => m.PosizionePneumatico == GetPosizioneValueObjects(i, numeroPneumaticiAnteriori, true));

                    if (!isLight)
                    {
                        freno.Controlli.Add(CreateControlloInSostituzione(controlloFreno));
                        freno.Controlli.Add(CreateControlloDiscoFreno(controlloFreno));
                        // The match is case-insensitive via ToLowerInvariant. A null customer
                        // yields null and skips the measurements, as does the default empty
                        // string.
                        if (customer?.ToLowerInvariant() == "france")
                        {
                            freno.Controlli.AddRange(CreateControlloDiscoFrenoMisure(controlloFreno));
                        }
                    }
                    else
                    {
                        // Light mode keeps only the pad control. Adding the entry here and
                        // continuing gives the same outcome as the shared tail below, which in
                        // full mode appends the pad control last.
                        freno.Controlli.Add(CreateControlloPastigliaFreno(controlloFreno, isLight));
                        controlloFreniQueryModel.Freni.Add(freno);
                        continue;
                    }
                    freno.Controlli.Add(CreateControlloPastigliaFreno(controlloFreno, isLight));

                    controlloFreniQueryModel.Freni.Add(freno);
                }

                for (int i = 0; i < numeroPneumaticiPosteriori; i++)
                {
                    var freno = new ControlloFrenoQueryModel
                    {
                        Posizione = GetPosizioneQueryModels(i, numeroPneumaticiPosteriori, false),
                    };

                    var controlloFreno = masterCheck.ControlloFreni.ControlliFreni.FirstOrDefault(m => m.PosizionePneumatico == GetPosizioneValueObjects(i, numeroPneumaticiPosteriori, false));

                    if (!isLight)
                    {
                        freno.Controlli.Add(CreateControlloInSostituzione(controlloFreno));
                        // The drum control exists only for rear positions and sits between the
                        // replacement and disc controls.
                        freno.Controlli.Add(CreateControlloATamburo(controlloFreno));
                        freno.Controlli.Add(CreateControlloDiscoFreno(controlloFreno));
                        if (customer?.ToLowerInvariant() == "france")
                        {
                            freno.Controlli.AddRange(CreateControlloDiscoFrenoMisure(controlloFreno));
                        }
                    }

                    // The pad control is appended in both modes and is always the last one.
                    freno.Controlli.Add(CreateControlloPastigliaFreno(controlloFreno, isLight));

                    controlloFreniQueryModel.Freni.Add(freno);
                }
            }

            // Unlike the tyre section, validation runs only in full mode and always receives
            // false, so light brake models are returned without it. In full mode it also runs when
            // Freni is not configured.
            if (!isLight)
            {
                controlloFreniQueryModel.ValidaControlloSpeciale(false);
            }

            return controlloFreniQueryModel;
        }
    }
}
