/*
 * Turns incoming commands into create, edit and delete operations on master-check control models.
 * Each public method opens a validation context from the shared validator and parses the command's
 * codes into domain value objects up front. The factory, edit or repository call then runs only
 * inside the context's IfIsValidAsync callback. Creation picks one of four factory methods from
 * the model type and the value-control flags. Editing and deleting first load the model by id from
 * the repository.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

public class ModelloControlloCommandService : IModelloControlloCommandService
{
    /// <summary>
    /// Creates the per-call validation context and, for centre-specific models, supplies the centre
    /// of the current user.
    /// </summary>
    private readonly DmcApplicationServiceValidator           validator;
    private readonly IModelloControlloMasterCheckRepository   modelloControlloMasterCheckRepository;
    private readonly IModelloControlloMasterCheckFactory      modelloControlloMasterCheckFactory;

    public ModelloControlloCommandService(DmcApplicationServiceValidator validator
        , IModelloControlloMasterCheckRepository modelloControlloMasterCheckRepository
        , IModelloControlloMasterCheckFactory modelloControlloMasterCheckFactory)
    {
        this.validator                          = validator;
        this.modelloControlloMasterCheckRepository = modelloControlloMasterCheckRepository;
        this.modelloControlloMasterCheckFactory    = modelloControlloMasterCheckFactory;
    }

    public async Task CreaModelloControlloAsync(ModelloControlloCommand command)
    {
        // The context is disposed when the method returns, which is after the awaited callback and
        // save have completed.
        using var context = validator.CreateContext();

        // A centre is looked up only for centre-specific models; otherwise an empty Maybe is
        // handed to the factory.
        Maybe<Centro> centro = command.SpecificoPerCentro
            ? await validator.CentroDaUtenteCorrenteAsync(context)
            : new Nothing<Centro>();

        // Assigned by whichever factory branch runs inside the callback and saved there; it stays
        // null if the callback body does not run.
        ModelloControlloMasterCheck modelloControllo = null;

        // These parses run before the validity check, so they execute even when the callback is
        // later skipped.
        var codice          = CodiceControlloMasterCheck.Parse(command.Codice);
        var tipo            = TipoModelloControlloMasterCheck.ParseCodice(command.CodiceTipo);
        var tipoSceltaMot   = TipoSceltaMotivazioniEsitoNegativoControlloMasterCheck.Parse(command.CodiceTipoSceltaMotivazioni);

        // Deferred LINQ sequence: the reason objects are created only when the factory enumerates
        // it, and anew on every enumeration.
        var motivazioniNegativo = command.MotivazioniEsitoNegativo
            .Select(m => new MotivazioneEsitoNegativoModelloControlloMasterCheck(m.Testo));

        // With at least one reason, Singola selects single choice and every other parsed kind
        // falls to multiple choice. With no reasons, the choice kind is ignored and only the
        // comment and photo flags are kept. Example: two reasons with kind Multipla give
        // SceltaMultipla carrying both.
        var esitoNegativo = command.MotivazioniEsitoNegativo.Any()
            ? tipoSceltaMot == TipoSceltaMotivazioniEsitoNegativoControlloMasterCheck.Singola
                ? EsitoNegativoModelloControlloMasterCheck.SceltaSingola(
                    command.SuddivisioneAnteriorePosteriore,
                    command.PossibilitaCommento,
                    command.PossibilitaFoto,
                    motivazioniNegativo).ToMaybe()
                : EsitoNegativoModelloControlloMasterCheck.SceltaMultipla(
                    command.SuddivisioneAnteriorePosteriore,
                    command.PossibilitaCommento,
                    command.PossibilitaFoto,
                    motivazioniNegativo).ToMaybe()
            : EsitoNegativoModelloControlloMasterCheck.SenzaMotivazioni(
                command.PossibilitaCommento,
                command.PossibilitaFoto);

        // Built for every model type, though only the two value-control branches pass it on.
        // Values are grouped case-insensitively under the invariant culture, and the first entry's
        // key and description are kept. Example: entries "OK" then "ok" become the single key "OK"
        // with the first description.
        var modelloValore = new ModelloValoreControlloMasterCheck(
            command.ValoreObbligatorio,
            command.ControlliValore.Select(c => new ControlloValoreModelloControlloMasterCheck(
                TipoControlloValoreModelloControlloMasterCheck.ParseCodice(c.CodiceTipo),
                UnitaMisuraControlloMasterCheck.ParseFromNullable(c.UnitaMisura),
                c.Valori.GroupBy(x => x.Valore, StringComparer.InvariantCultureIgnoreCase)
                    .ToDictionary(g => g.Key, g => g.First().Descrizione),
                c.SogliaEsitoNegativo.ToMaybe())).ToImmutableList());

        await context.IfIsValidAsync(async () =>
        {
            // Branch order matters. A label model ignores the value-control, yes/no and category
            // fields. Value controls with MostraSiNo keep the negative outcome, and value controls
            // alone drop it. Everything else becomes a yes/no model, even with MostraSiNo false.
            // Categories are parsed only in the non-label branches.
            if (tipo == TipoModelloControlloMasterCheck.Etichetta)
            {
                modelloControllo = await modelloControlloMasterCheckFactory.ControlloEtichettaAsync(
                    centro, codice, command.Nome, command.Testo);
            }
            else if (command.UsaControlliValori && command.MostraSiNo)
            {
                modelloControllo = await modelloControlloMasterCheckFactory.ControlloSiNoConControlliValoreAsync(
                    centro, codice, command.Nome, command.Testo,
                    esitoNegativo, modelloValore, command.MostraNonVerificabile,
                    CategoriaControlloMasterCheck.Parse(command.CodiceCategoria),
                    CategoriaLavoro.Parse(command.CodiceCategoriaLavoro));
            }
            else if (command.UsaControlliValori)
            {
                modelloControllo = await modelloControlloMasterCheckFactory.ControlloConControlliValoreAsync(
                    centro, codice, command.Nome, command.Testo,
                    modelloValore, command.MostraNonVerificabile,
                    CategoriaControlloMasterCheck.Parse(command.CodiceCategoria),
                    CategoriaLavoro.Parse(command.CodiceCategoriaLavoro));
            }
            else
            {
                modelloControllo = await modelloControlloMasterCheckFactory.ControlloSiNoAsync(
                    centro, codice, command.Nome, command.Testo,
                    esitoNegativo, command.MostraNonVerificabile,
                    CategoriaControlloMasterCheck.Parse(command.CodiceCategoria),
                    CategoriaLavoro.Parse(command.CodiceCategoriaLavoro));
            }

            // Every branch assigns modelloControllo, so what reaches the save is the model just
            // built.
            await modelloControlloMasterCheckRepository.SaveAsync(modelloControllo);
        });
    }

    public async Task ModificaModelloControlloAsync(ModelloControlloCommand command)
    {
        // An unknown id does nothing and gives no error; a save the repository refuses (duplicate
        // code) is recorded in the context.
        using var context = validator.CreateContext();
        // FindAsync yields a Maybe that is consumed through IfHasValueDoAsync further down.
        var modelloControllo = await modelloControlloMasterCheckRepository
            .FindAsync(Identity.From(command.Id));

        var codice = CodiceControlloMasterCheck.Parse(command.Codice);

        // Unlike creation, a value model is passed only when value controls are enabled and at
        // least one is given. UsaControlliValori true with an empty list yields Nothing. Duplicate
        // values merge case-insensitively as in creation.
        Maybe<ModelloValoreControlloMasterCheck> valore = command.UsaControlliValori && command.ControlliValore.Any()
            ? new ModelloValoreControlloMasterCheck(
                command.ValoreObbligatorio,
                command.ControlliValore.Select(c => new ControlloValoreModelloControlloMasterCheck(
                    TipoControlloValoreModelloControlloMasterCheck.ParseCodice(c.CodiceTipo),
                    UnitaMisuraControlloMasterCheck.ParseFromNullable(c.UnitaMisura),
                    c.Valori.GroupBy(x => x.Valore, StringComparer.InvariantCultureIgnoreCase)
                        .ToDictionary(g => g.Key, g => g.First().Descrizione),
                    c.SogliaEsitoNegativo.ToMaybe())).ToImmutableList()).ToMaybe()
            : new Nothing<ModelloValoreControlloMasterCheck>();

        var tipoSceltaMot = TipoSceltaMotivazioniEsitoNegativoControlloMasterCheck.Parse(command.CodiceTipoSceltaMotivazioni);

        // Same choice rules as in creation, but here the reasons are materialized once into an
        // immutable list.
        var esitoNegativo = command.MotivazioniEsitoNegativo.Any()
            ? tipoSceltaMot == TipoSceltaMotivazioniEsitoNegativoControlloMasterCheck.Singola
                ? EsitoNegativoModelloControlloMasterCheck.SceltaSingola(
                    command.SuddivisioneAnteriorePosteriore,
                    command.PossibilitaCommento,
                    command.PossibilitaFoto,
                    command.MotivazioniEsitoNegativo.Select(m =>
                        new MotivazioneEsitoNegativoModelloControlloMasterCheck(m.Testo)).ToImmutableList()).ToMaybe()
                : EsitoNegativoModelloControlloMasterCheck.SceltaMultipla(
                    command.SuddivisioneAnteriorePosteriore,
                    command.PossibilitaCommento,
                    command.PossibilitaFoto,
                    command.MotivazioniEsitoNegativo.Select(m =>
                        new MotivazioneEsitoNegativoModelloControlloMasterCheck(m.Testo)).ToImmutableList()).ToMaybe()
            : EsitoNegativoModelloControlloMasterCheck.SenzaMotivazioni(
                command.PossibilitaCommento,
                command.PossibilitaFoto);

        await context.IfIsValidAsync(() => modelloControllo.IfHasValueDoAsync(async m =>
        {
            // Rather than picking a factory method, the edit hands MostraSiNo and the parsed state
            // to the model itself. CodiceStato is read only here, not at creation.
            m.Modifica(codice, command.Nome, command.Testo, valore, esitoNegativo,
                command.MostraNonVerificabile, command.MostraSiNo,
                StatoModelloControlloMasterCheck.ParseCodice(command.CodiceStato),
                CategoriaControlloMasterCheck.Parse(command.CodiceCategoria),
                CategoriaLavoro.Parse(command.CodiceCategoriaLavoro));

            await modelloControlloMasterCheckRepository.SaveAsync(m);
        }));
    }

    public async Task EliminaModelloControlloAsync(EliminaModelloControlloCommand command)
    {
        // Deleting an unknown id is a silent no-op; the repository's refusal of a model in use is
        // recorded in the context.
        using var context = validator.CreateContext();
        // The lookup happens before the validity check; removal runs only inside both the validity
        // and the has-value callbacks.
        var modelloControllo = await modelloControlloMasterCheckRepository
            .FindAsync(Identity.From(command.Id));

        await context.IfIsValidAsync(() => modelloControllo.IfHasValueDoAsync(async m =>
        {
            await modelloControlloMasterCheckRepository.RemoveAsync(m);
        }));
    }
}
