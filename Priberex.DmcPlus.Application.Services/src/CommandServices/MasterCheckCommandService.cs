/*
 * Applies master-check edit commands to a stored master check and, for some of them, to the work
 * sheet linked to it. Each public method opens a validator context and looks up the current user's
 * centre, the master check by id and the sheet by the master check's sheet id within that centre.
 * It then passes its writes as a callback to context.IfIsValidAsync, so they run under the
 * context's validity check. The private Genera* helpers turn the command's tyre, brake and lamp
 * lists into domain objects. The Create* helpers map a result type code to a domain result. Tyre
 * ids are filled in before any tyre object is built, so the master check and the sheet store the
 * same ids.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.Application.Services.ImageService;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Microsoft.Extensions.Logging;
using static Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro;
using CategoriaPneumatico = Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.CategoriaPneumatico;
using PosizionePneumatico = Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.PosizionePneumatico;
using PosizioneLampada = Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.PosizioneLampada;

namespace Priberex.DmcPlus.Application.Services.CommandServices
{
    /// <summary>
    /// Commands that change a master check: full validation, km validation, and separate saves for
    /// tyres, brakes and lamps.
    /// </summary>
    public class MasterCheckCommandService : IMasterCheckCommandService
    {
        /// <summary>
        /// Only stores the injected dependencies in the readonly fields at the bottom of the class;
        /// no other work is done here.
        /// </summary>
        public MasterCheckCommandService(
            DmcApplicationServiceValidator validator,
            IMasterCheckRepository masterCheckRepository,
            ISchedaDiLavoroRepository schedaDiLavoroRepository,
            ILogger<MasterCheckCommandService> logger,
            IImageService imageService)
        {
            this.validator = validator;
            this.masterCheckRepository = masterCheckRepository;
            this.schedaDiLavoroRepository = schedaDiLavoroRepository;
            this.logger = logger;
            this.imageService = imageService;
        }

        /// <summary>
        /// Full update: validation flag, tyre, brake and lamp controls, generic checks, then the
        /// sheet's tyre data and problem list. isLight picks the reduced problem list (only
        /// postponed items). appendTyresDataToFaults is forwarded only in the full path.
        /// </summary>
        public async Task ValidaMasterCheckAsync(ModificaMasterCheckCommand command, bool isLight = false, bool appendTyresDataToFaults = false)
        {
            using var context = validator.CreateContext();

            // Every lookup runs before the callback and shares the same context.
            var centro = await validator.CentroDaUtenteCorrenteAsync(context);
            var masterCheck = await validator.MasterCheckDaIdAsync(context, Identity.From(command.Id));
            // The sheet lookup runs only when a centre was found. If the master check is missing,
            // Match supplies Identity.Empty as the sheet id, so the sheet lookup still runs with
            // an empty id.
            var schedaDiLavoro = await centro.BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, masterCheck.Match(x => x.IdSchedaDiLavoro, () => Identity.Empty), c));
            var marche = await validator.TutteMarchePneumaticoAsync(context);
            // The current employee signs both the validation and, in light mode, the problem list.
            var addetto = await validator.AddettoDaUtenteCorrenteAsync(context);

            await context.IfIsValidAsync(async () =>
            {
                // ForceGetValue is used on the lookup results, which are read only inside the
                // IfIsValidAsync callback.
                var scheda = schedaDiLavoro.ForceGetValue();
                var mc = masterCheck.ForceGetValue();

                // The validation step is applied only when the command asks for it; HaErrori is
                // passed with it. Without the flag, the rest of the data is still saved.
                if (command.Validato)
                {
                    mc.ValidaMasterCheck(
                        addetto.ForceGetValue(),
                        command.HaErrori);
                }

                // Tyres without an id get a new Guid, written back into the command item. This
                // must happen before the controls and the sheet tyre data are built from the same
                // items, and before the light filter matches tyres by IdPneumatico. Otherwise the
                // two records would not share ids.
                foreach (var item in (command.PneumaticiInUso ?? []))
                {
                    if (item.IdPneumatico == Guid.Empty)
                    {
                        item.IdPneumatico = Guid.NewGuid();
                    }
                }

                foreach (var item in (command.PneumaticiSmontati ?? []))
                {
                    if (item.IdPneumatico == Guid.Empty)
                    {
                        item.IdPneumatico = Guid.NewGuid();
                    }
                }

                // The tyre, brake and lamp control sets are replaced as a whole. A null list in
                // the command becomes an empty set, not a skipped update.
                mc.UpdateControlloPneumatici(new ControlloPneumatici(GeneraListaControlliPneumatico(command.PneumaticiInUso), GeneraListaControlliPneumatico(command.PneumaticiSmontati)));
                mc.UpdateControlloFreni(new ControlloFreni(GeneraListaControlliFreno(command.Freni)));
                mc.UpdateControlloLampade(new ControlloLampade(GeneraListaControlliLampada(command.Lampade)));

                // ToList copies the command's checks before the loop; a null Controlli means no
                // generic check is touched.
                foreach (var item in command.Controlli?.ToList() ?? [])
                {
                    EsitoControlloMasterCheck? controllo = null;
                    var tipoEsito = TipoEsitoControlloMasterCheck.ParseCodice(item.TipoEsito);
                    // A blank unit of measure becomes Nothing instead of being parsed.
                    var unitaMisura = !string.IsNullOrWhiteSpace(item.UnitaMisura) ? UnitaMisuraControlloMasterCheck.Parse(item.UnitaMisura).ToMaybe() : new Nothing<UnitaMisuraControlloMasterCheck>();

                    // Four result codes are handled. For Negativo, Positivo and NonEffettuato the
                    // choice of factory overload depends on whether Valore is null.
                    if (tipoEsito == TipoEsitoControlloMasterCheck.Negativo)
                    {
                        // Reasons are tagged by side only when SuddivisioneAnteriorePosteriore is
                        // true. For example, with the flag null and one front and one rear reason,
                        // both reasons get NonDefinita. The rear reasons are appended after the
                        // front ones, duplicates included.
                        var motivazioni = item.MotivazioniAnteriori.Select(x => new MotivazioneEsitoNegativoControlloMasterCheck(x, item.SuddivisioneAnteriorePosteriore == true ? PosizioneControlloMasterCheck.Anteriore : PosizioneControlloMasterCheck.NonDefinita)).ToList();
                        motivazioni.AddRange(item.MotivazioniPosteriori.Select(x => new MotivazioneEsitoNegativoControlloMasterCheck(x, item.SuddivisioneAnteriorePosteriore == true ? PosizioneControlloMasterCheck.Posteriore : PosizioneControlloMasterCheck.NonDefinita)).ToList());
                        // A blank comment becomes Nothing; the photo list is passed as it stands.
                        var note = !string.IsNullOrWhiteSpace(item.Commento) ? Note.Parse(item.Commento).ToMaybe() : new Nothing<Note>();
                        var esitoNegativo = new EsitoNegativoControlloMasterCheck(motivazioni, note, item.ListaFoto);

                        if (item.Valore == null)
                        {
                            controllo = EsitoControlloMasterCheck.Negativo(esitoNegativo, unitaMisura);
                        }
                        else
                        {
                            // A non-null Valore is stored as its ToString() text, whatever its
                            // type.
                            controllo = EsitoControlloMasterCheck.Negativo(esitoNegativo, new EsitoValoreControlloMasterCheck(item.Valore!.ToString()!), unitaMisura);
                        }
                    }
                    else if (tipoEsito == TipoEsitoControlloMasterCheck.Positivo)
                    {
                        if (item.Valore == null)
                        {
                            controllo = EsitoControlloMasterCheck.Positivo(unitaMisura);
                        }
                        else
                        {
                            controllo = EsitoControlloMasterCheck.Positivo(new EsitoValoreControlloMasterCheck(item.Valore!.ToString()!), unitaMisura);
                        }
                    }
                    else if (tipoEsito == TipoEsitoControlloMasterCheck.NonEffettuato)
                    {
                        if (item.Valore == null)
                        {
                            controllo = EsitoControlloMasterCheck.NonEffettuato(unitaMisura);
                        }
                        else
                        {
                            // Here the value overload is called without unitaMisura.
                            controllo = EsitoControlloMasterCheck.NonEffettuato(new EsitoValoreControlloMasterCheck(item.Valore!.ToString()!));
                        }
                    }
                    else if (tipoEsito == TipoEsitoControlloMasterCheck.NonImpostato)
                    {
                        // A code matching none of the four branches leaves controllo null, and
                        // null is what UpdateControllo receives for that check id.
                        controllo = EsitoControlloMasterCheck.NonImpostato(unitaMisura);
                    }

                    // Checks are addressed by the id sent in the command item.
                    mc.UpdateControllo(Identity.From(item.Id), controllo);
                }

                // The master check is saved first. The sheet's problem list below reads from this
                // same mc, so it reflects every update made above.
                await masterCheckRepository.SaveAsync(mc);
                // The sheet's tyre data is rebuilt from the same command lists, now carrying ids,
                // with brands resolved from marche. The string names the calling method for the
                // logger.
                scheda.CreaOAggiornaDatiPneumatici(GeneraListaPneumaticiInUso(command.PneumaticiInUso, marche), GeneraListaPneumaticiSmontati(command.PneumaticiSmontati, marche), logger, "ValidaMasterCheckAsync");

                // In full mode the sheet may move to the in-progress vehicles, and the problem
                // list gets every negative item.
                if (!isLight)
                {
                    if (command.SpostaVeicoloInSvolgimento)
                    {
                        scheda.SpostaInVeicoliInSvolgimento();
                    }

                    // Only generic checks whose result has a negative part are passed. The tyre,
                    // brake and lamp controls are passed whole, along with the tyres-in-faults
                    // flag.
                    scheda.ImpostaProblemiRilevati(
                                mc.Controlli.Where(controllo => controllo.Esito.Bind(e => e.EsitoNegativo).IsJust),
                                mc.ControlloPneumatici.ControlliPneumaticiInUso,
                                mc.ControlloPneumatici.ControlliPneumaticiSmontati,
                                mc.ControlloFreni.ControlliFreni,
                                mc.ControlloLampade.Lampade,
                                appendTyresDataToFaults);
                }
                else
                {
                    // Light mode keeps only entries flagged ProblemaPosticipato in the command:
                    // generic checks must also be negative, tyres in use are matched by the ids
                    // assigned above, brakes by position code. Removed tyres and lamps are not
                    // passed. A null Controlli, PneumaticiInUso or Freni list in the command is
                    // treated as empty.
                    scheda.ImpostaProblemiRilevatiLight(
                        mc.Controlli.Where(controllo => (command.Controlli ?? []).Where(x => x.ProblemaPosticipato).Select(x => x.Id).Contains(controllo.Id.Value) && controllo.Esito.Bind(e => e.EsitoNegativo).IsJust),
                        mc.ControlloPneumatici.ControlliPneumaticiInUso.Where(x => (command.PneumaticiInUso ?? []).Where(x => x.ProblemaPosticipato).Select(c => c.IdPneumatico).Contains(x.IdPneumatico.Value)),
                        mc.ControlloFreni.ControlliFreni.Where(controllo => (command.Freni ?? []).Where(x => x.ProblemaPosticipato).Select(x => PosizionePneumaticoModelLookUp.GetString(x.Posizione)).Contains(controllo.PosizionePneumatico.Codice)),
                        addetto.ForceGetValue());
                }

                // The sheet is saved last, inside the same callback as the master check save.
                await schedaDiLavoroRepository.SaveAsync(scheda);
            });
        }

        /// <summary>
        /// Records the current km and key number on the sheet, then marks the master check's km as
        /// validated by the current employee.
        /// </summary>
        public async Task ValidaChilometriMasterCheckAsync(ValidaChilometriMasterCheckCommand command)
        {
            using var context = validator.CreateContext();

            var masterCheck = await validator.MasterCheckDaIdAsync(context, Identity.From(command.IdMasterCheck));
            // Same lookup chain as the other methods, with the centre lookup awaited inline before
            // BindAsync.
            var schedaDiLavoro = await (await validator.CentroDaUtenteCorrenteAsync(context)).BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, masterCheck.Match(x => x.IdSchedaDiLavoro, () => Identity.Empty), c));
            var addetto = await validator.AddettoDaUtenteCorrenteAsync(context);

            await context.IfIsValidAsync(async () =>
            {
                var scheda = schedaDiLavoro.ForceGetValue();
                var mc = masterCheck.ForceGetValue();

                // The sheet is updated and saved before the master check, so the sheet is saved
                // before the master check's km validation is recorded.
                scheda.ValidaKilometriAttuali(Kilometri.From(command.Chilometri), addetto.ForceGetValue());
                scheda.ImpostaNumeroChiave(command.NumeroChiave);
                await schedaDiLavoroRepository.SaveAsync(scheda);

                mc.ValidaChilometri(addetto.ForceGetValue());
                await masterCheckRepository.SaveAsync(mc);
            });
        }

        /// <summary>
        /// Saves only the tyre part. It updates the master check's tyre controls and the sheet's
        /// tyre data, but not the problem list or the validation state.
        /// </summary>
        public async Task SalvaPneumaticiAsync(ModificaMasterCheckCommand command)
        {
            using var context = validator.CreateContext();

            var centro = await validator.CentroDaUtenteCorrenteAsync(context);
            var masterCheck = await validator.MasterCheckDaIdAsync(context, Identity.From(command.Id));
            var schedaDiLavoro = await centro.BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, masterCheck.Match(x => x.IdSchedaDiLavoro, () => Identity.Empty), c));
            // Brands are needed to resolve each tyre's brand for the sheet data.
            var marche = await validator.TutteMarchePneumaticoAsync(context);

            await context.IfIsValidAsync(async () =>
            {
                var mc = masterCheck.ForceGetValue();

                // Same id assignment as in ValidaMasterCheckAsync, for the same reason: both
                // records built below must share tyre ids.
                foreach (var item in (command.PneumaticiInUso ?? []))
                {
                    if (item.IdPneumatico == Guid.Empty)
                    {
                        item.IdPneumatico = Guid.NewGuid();
                    }
                }

                foreach (var item in (command.PneumaticiSmontati ?? []))
                {
                    if (item.IdPneumatico == Guid.Empty)
                    {
                        item.IdPneumatico = Guid.NewGuid();
                    }
                }
                
                // The master check is saved before the sheet is changed.
                mc.UpdateControlloPneumatici(new ControlloPneumatici(GeneraListaControlliPneumatico(command.PneumaticiInUso), GeneraListaControlliPneumatico(command.PneumaticiSmontati)));
                await masterCheckRepository.SaveAsync(mc);

                var scheda = schedaDiLavoro.ForceGetValue();

                scheda.CreaOAggiornaDatiPneumatici(GeneraListaPneumaticiInUso(command.PneumaticiInUso, marche), GeneraListaPneumaticiSmontati(command.PneumaticiSmontati, marche), logger, "SalvaPneumaticiAsync");
                await schedaDiLavoroRepository.SaveAsync(scheda);
            });
        }

        /// <summary>
        /// Replaces only the brake controls of the master check; the sheet is not written.
        /// </summary>
        public async Task SalvaFreniAsync(ModificaMasterCheckCommand command)
        {
            using var context = validator.CreateContext();

            var centro = await validator.CentroDaUtenteCorrenteAsync(context);
            var masterCheck = await validator.MasterCheckDaIdAsync(context, Identity.From(command.Id));
            // The sheet lookup result is discarded. The call still runs against the context, as in
            // the other methods, but only the master check is saved.
            await centro.BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, masterCheck.Match(x => x.IdSchedaDiLavoro, () => Identity.Empty), c));

            await context.IfIsValidAsync(async () =>
            {
                var mc = masterCheck.ForceGetValue();
                mc.UpdateControlloFreni(new ControlloFreni(GeneraListaControlliFreno(command.Freni)));
                await masterCheckRepository.SaveAsync(mc);
            });
        }

        /// <summary>
        /// Replaces only the lamp controls of the master check, with the same lookups as
        /// SalvaFreniAsync.
        /// </summary>
        public async Task SalvaLampadeAsync(ModificaMasterCheckCommand command)
        {
            using var context = validator.CreateContext();

            var centro = await validator.CentroDaUtenteCorrenteAsync(context);
            var masterCheck = await validator.MasterCheckDaIdAsync(context, Identity.From(command.Id));
            await centro.BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, masterCheck.Match(x => x.IdSchedaDiLavoro, () => Identity.Empty), c));

            await context.IfIsValidAsync(async () =>
            {
                var mc = masterCheck.ForceGetValue();
                mc.UpdateControlloLampade(new ControlloLampade(GeneraListaControlliLampada(command.Lampade)));
                await masterCheckRepository.SaveAsync(mc);
            });
        }

        /// <summary>
        /// One control per tyre, keyed by the tyre id and holding the tyre and electronic valve
        /// results. A null list yields an empty sequence.
        /// </summary>
        private IEnumerable<ControlloPneumatico> GeneraListaControlliPneumatico(IEnumerable<ModificaControlloPneumaticoCommand>? commands)
        {
            return commands?.Select(x => new ControlloPneumatico(
                                        Identity.From(x.IdPneumatico),
                                        CreateEsitoPneumatici(x.CondizionePneumatico),
                                        CreateEsitoPneumatici(x.CondizioneValvolaElettronica))) ?? [];
        }

        /// <summary>
        /// Builds the sheet's in-use tyre data. The brand is the one whose id matches IdMarca, or
        /// else the one with the highest Ordine. For example, with brands at Ordine 1, 2 and 5 and
        /// no id match, the tyre gets the Ordine 5 brand.
        /// </summary>
        private IEnumerable<CreaOAggiornaDatiPneumaticoInUso> GeneraListaPneumaticiInUso(IEnumerable<ModificaControlloPneumaticoCommand>? commands, IEnumerable<MarcaPneumatico>? marche)
        {
            return commands?.Select(x => new CreaOAggiornaDatiPneumaticoInUso(
                    Identity.From(x.IdPneumatico).ToMaybe(),
                    x.Nuovo,
                    (marche.FirstOrDefault(m => m.Id == Identity.From(x.IdMarca)) ?? marche.FirstOrDefault(m => m.Ordine == marche.Max(y => y.Ordine)))!,
                    x.Modello.ToMaybe(),
                    CategoriaPneumatico.ParseCodice(x.Categoria),
                    new MisuraPneumatico(
                        QuantitaIntera.From(x.MisuraLarghezza),
                        QuantitaIntera.From(x.MisuraSerie),
                        QuantitaIntera.From(x.MisuraDiametro),
                        QuantitaIntera.From(x.MisuraIndiceCarico),
                        Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.IndiceVelocita.ParseFromNullable(x.MisuraIndiceVelocita)),
                    x.Dot.ToMaybe(),
                    PosizionePneumatico.ParseCodice(PosizionePneumaticoModelLookUp.GetString(x.Posizione)),
                    new UsuraPneumatico(
                        Quantita.From(x.Nuovo ? ControlloPneumaticoQueryModel.UsuraOttima : x.UsuraInterno),
                        Quantita.From(x.Nuovo ? ControlloPneumaticoQueryModel.UsuraOttima : x.UsuraCentro),
                        Quantita.From(x.Nuovo ? ControlloPneumaticoQueryModel.UsuraOttima : x.UsuraEsterno)).ToMaybe())) ?? [];
        }

        /// <summary>
        /// Same mapping as for in-use tyres, minus the new flag argument. It adds destination, rim
        /// type and location, with a blank location turned into Nothing. Wear still follows
        /// x.Nuovo.
        /// </summary>
        private IEnumerable<CreaOAggiornaDatiPneumaticoSmontato> GeneraListaPneumaticiSmontati(IEnumerable<ModificaControlloPneumaticoCommand>? commands, IEnumerable<MarcaPneumatico>? marche)
        {
            return commands?.Select(x => new CreaOAggiornaDatiPneumaticoSmontato(
                    Identity.From(x.IdPneumatico).ToMaybe(),
                    (marche.FirstOrDefault(m => m.Id == Identity.From(x.IdMarca)) ?? marche.FirstOrDefault(m => m.Ordine == marche.Max(y => y.Ordine)))!,
                    x.Modello.ToMaybe(),
                    CategoriaPneumatico.ParseCodice(x.Categoria),
                    new MisuraPneumatico(
                        QuantitaIntera.From(x.MisuraLarghezza),
                        QuantitaIntera.From(x.MisuraSerie),
                        QuantitaIntera.From(x.MisuraDiametro),
                        QuantitaIntera.From(x.MisuraIndiceCarico),
                        Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects.IndiceVelocita.ParseFromNullable(x.MisuraIndiceVelocita)),
                    x.Dot.ToMaybe(),
                    PosizionePneumatico.ParseCodice(PosizionePneumaticoModelLookUp.GetString(x.Posizione)),
                    new UsuraPneumatico(
                        Quantita.From(x.Nuovo ? ControlloPneumaticoQueryModel.UsuraOttima : x.UsuraInterno),
                        Quantita.From(x.Nuovo ? ControlloPneumaticoQueryModel.UsuraOttima : x.UsuraCentro),
                        Quantita.From(x.Nuovo ? ControlloPneumaticoQueryModel.UsuraOttima : x.UsuraEsterno)).ToMaybe(),
                    DestinazionePneumaticoSmontato.ParseCodice(x.Destinazione),
                    TipoCerchioPneumatico.ParseFromNullable(x.TipoCerchio),
                    !string.IsNullOrWhiteSpace(x.Ubicazione) ? x.Ubicazione.ToMaybe() : new Nothing<string>())) ?? [];
        }

        /// <summary>
        /// One brake control per position. With TipoFreno.Tamburo there is no disc result. The pad
        /// result is kept only for a used, non-Tamburo brake: a new disc brake keeps its disc
        /// result but gets Nothing for the pad.
        /// </summary>
        private IEnumerable<ControlloFrenoRuota> GeneraListaControlliFreno(IEnumerable<ModificaControlloFrenoCommand>? commands)
        {
            // The type code is parsed again for each use within the same item.
            return commands?.Select(x => new ControlloFrenoRuota(
                                PosizionePneumatico.ParseCodice(PosizionePneumaticoModelLookUp.GetString(x.Posizione)),
                                x.Nuovo,
                                TipoFreno.Parse(TipologiaFrenoLookUp.GetString(x.Tipo)),
                                TipoFreno.Parse(TipologiaFrenoLookUp.GetString(x.Tipo)) != TipoFreno.Tamburo ? CreateEsitoDiscoFreno(x.EsitoControlloDiscoFreno).ToMaybe() : new Nothing<EsitoControlloDiscoFreno>(),
                                x.DiscoFrenoMisuraCostruttore.ToMaybe(),
                                x.DiscoFrenoMisuraRilevata.ToMaybe(),
                                !x.Nuovo && TipoFreno.Parse(TipologiaFrenoLookUp.GetString(x.Tipo)) != TipoFreno.Tamburo ? CreateEsitoPastigliaFreno(x.EsitoControlloPastigliaFreno).ToMaybe() : new Nothing<EsitoControlloPastigliaFreno>())) ?? [];
        }

        /// <summary>
        /// One control per lamp position, with each of its check results mapped by
        /// CreateEsitoLampada.
        /// </summary>
        private IEnumerable<ControlloLampada> GeneraListaControlliLampada(IEnumerable<ModificaControlloLampadaCommand>? commands)
        {
            return commands?.Select(x => new ControlloLampada(
                                PosizioneLampada.ParseCodice(PosizioneLampadaModelLookUp.GetString(x.Posizione)),
                                x.Controlli.Select(a => CreateEsitoLampada(a)))) ?? [];
        }

        /// <summary>
        /// A null command is treated as NonImpostato. Any code other than Negativo or Positivo,
        /// NonEffettuato included, gives NonImpostato here.
        /// </summary>
        private EsitoControlloPneumatico CreateEsitoPneumatici(ModificaControlloMasterCheckCommand? command)
        {
            var tipoEsito = TipoEsitoControlloMasterCheck.ParseCodice(command?.TipoEsito ?? TipoEsitoControlloMasterCheck.NonImpostato.Codice);

            if (tipoEsito != TipoEsitoControlloMasterCheck.Negativo)
            {
                if (tipoEsito != TipoEsitoControlloMasterCheck.Positivo)
                {
                    return EsitoControlloPneumatico.NonImpostato();
                }
                else
                {
                    return EsitoControlloPneumatico.Positivo();
                }
            }

            // Front and rear reasons are tagged by side only when the split flag is true. Union,
            // unlike the AddRange used for generic checks, drops reasons the default equality
            // comparer treats as equal. A null photo list becomes an empty one.
            return EsitoControlloPneumatico.Negativo(
                new EsitoNegativoControlloMasterCheck(
                    (command?.MotivazioniAnteriori?.Select(m => new MotivazioneEsitoNegativoControlloMasterCheck(m, command.SuddivisioneAnteriorePosteriore == true ? PosizioneControlloMasterCheck.Anteriore : PosizioneControlloMasterCheck.NonDefinita)) ?? [])
                    .Union(command?.MotivazioniPosteriori.Select(m => new MotivazioneEsitoNegativoControlloMasterCheck(m, command.SuddivisioneAnteriorePosteriore == true ? PosizioneControlloMasterCheck.Posteriore : PosizioneControlloMasterCheck.NonDefinita)) ?? []),
                    Note.ParseFromNullable(command?.Commento),
                    command?.ListaFoto ?? new List<Guid>()));
        }

        /// <summary>
        /// Disc result with four outcomes. A null command counts as NonImpostato.
        /// </summary>
        private EsitoControlloDiscoFreno CreateEsitoDiscoFreno(ModificaControlloMasterCheckCommand command)
        {
            var tipoEsito = TipoEsitoControlloMasterCheck.ParseCodice(command?.TipoEsito ?? TipoEsitoControlloMasterCheck.NonImpostato.Codice);

            if (tipoEsito != TipoEsitoControlloMasterCheck.Negativo)
            {
                if (tipoEsito != TipoEsitoControlloMasterCheck.Positivo)
                {
                    if (tipoEsito != TipoEsitoControlloMasterCheck.NonEffettuato)
                    {
                        return EsitoControlloDiscoFreno.NonImpostato();
                    }

                    return EsitoControlloDiscoFreno.NonEffettuato();
                }
                else
                {
                    return EsitoControlloDiscoFreno.Positivo();
                }
            }

            // A negative disc result carries only MotivazioniAnteriori, the raw comment and the
            // photos, with an empty list when photos are null.
            return EsitoControlloDiscoFreno.Negativo(command?.MotivazioniAnteriori, command?.Commento, command?.ListaFoto ?? new List<Guid>());
        }

        /// <summary>
        /// Pad result: Positivo and Negativo both carry Valore, the comment and the photo list as
        /// given. NonEffettuato and NonImpostato carry nothing.
        /// </summary>
        private EsitoControlloPastigliaFreno CreateEsitoPastigliaFreno(ModificaControlloPastigliaFrenoCommand command)
        {
            var tipoEsito = TipoEsitoControlloMasterCheck.ParseCodice(command?.TipoEsito ?? TipoEsitoControlloMasterCheck.NonImpostato.Codice);

            if (tipoEsito != TipoEsitoControlloMasterCheck.Positivo)
            {
                if (tipoEsito != TipoEsitoControlloMasterCheck.Negativo)
                {
                    if (tipoEsito != TipoEsitoControlloMasterCheck.NonEffettuato)
                    {
                        return EsitoControlloPastigliaFreno.NonImpostato();
                    }

                    return EsitoControlloPastigliaFreno.NonEffettuato();
                }
                else
                {
                    return EsitoControlloPastigliaFreno.Negativo(command?.Valore, command?.Commento, command?.ListaFoto);
                }
            }
            else
            {
                return EsitoControlloPastigliaFreno.Positivo(command?.Valore, command?.Commento, command?.ListaFoto);
            }
        }

        /// <summary>
        /// Lamp result: the lamp code travels with every outcome. Only Negativo also carries
        /// reasons, comment and photos. A null command counts as NonImpostato.
        /// </summary>
        private EsitoControlloLampada CreateEsitoLampada(ModificaEsitoControlloLampadaCommand command)
        {
            var tipoEsito = TipoEsitoControlloMasterCheck.ParseCodice(command?.TipoEsito ?? TipoEsitoControlloMasterCheck.NonImpostato.Codice);

            if (tipoEsito != TipoEsitoControlloMasterCheck.Negativo)
            {
                if (tipoEsito != TipoEsitoControlloMasterCheck.Positivo)
                {
                    if (tipoEsito != TipoEsitoControlloMasterCheck.NonEffettuato)
                    {
                        return EsitoControlloLampada.NonImpostato(command?.Codice);
                    }

                    return EsitoControlloLampada.NonEffettuato(command?.Codice);
                }
                else
                {
                    return EsitoControlloLampada.Positivo(command?.Codice);
                }
            }

            return EsitoControlloLampada.Negativo(command?.Codice, command?.Motivazioni, command?.Commento, command?.ListaFoto);
        }

        /// <summary>
        /// Set once in the constructor and shared by every call.
        /// </summary>
        private readonly DmcApplicationServiceValidator validator;
        private readonly IMasterCheckRepository masterCheckRepository;
        private readonly ISchedaDiLavoroRepository schedaDiLavoroRepository;
        private readonly ILogger<MasterCheckCommandService> logger;
        private readonly IImageService imageService;
    }
}
