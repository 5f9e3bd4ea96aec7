/*
 * Builds master check models, each with a new identity, and hands every one to ValidaAsync before
 * returning it. The custom and label methods take an optional centre, which IdCentro reduces to an
 * optional centre id. The three system methods share ControlloDiSistemaAsync, which always leaves
 * the centre id empty and marks the model as not modifiable. The model constructor is positional:
 * the boolean after the text is true only in the two yes/no methods, and the value model is
 * present only in the two methods that take one.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Services;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

/// <summary>
/// Every new model goes through the same validator as a changed one (code and system type must be
/// free), so a duplicate is refused before it is saved. The tyre, brake and lamp models are the
/// fixed, shared system models.
/// </summary>
internal class ModelloControlloMasterCheckFactory : IModelloControlloMasterCheckFactory
{
    /// <summary>
    /// Injected check that ValidaAsync runs on each model this factory builds.
    /// </summary>
    private readonly IModelloControlloMasterCheckValidator validator;

    public ModelloControlloMasterCheckFactory(IModelloControlloMasterCheckValidator validator)
    {
        this.validator = validator;
    }

    /// <summary>
    /// Yes/no check with no value model: the negative outcome and the not-verifiable flag come from
    /// the caller.
    /// </summary>
    public Task<ModelloControlloMasterCheck> ControlloSiNoAsync(Maybe<Centro> centro, CodiceControlloMasterCheck codice, string nome,
        string testo, Maybe<EsitoNegativoModelloControlloMasterCheck> esitoNegativo, bool mostraNonVerificabile,
        CategoriaControlloMasterCheck categoria, CategoriaLavoro categoriaLavoro) =>
        ValidaAsync(new ModelloControlloMasterCheck(Identity.NewIdentity(), IdCentro(centro), TipoModelloControlloMasterCheck.Custom,
            codice, nome, testo, true, esitoNegativo, mostraNonVerificabile, new Nothing<ModelloValoreControlloMasterCheck>(),
            categoria, categoriaLavoro));

    /// <summary>
    /// Value-only check: the yes/no flag is false and no negative outcome is stored, whatever the
    /// caller has, and the value model is wrapped with ToMaybe.
    /// </summary>
    public Task<ModelloControlloMasterCheck> ControlloConControlliValoreAsync(Maybe<Centro> centro, CodiceControlloMasterCheck codice,
        string nome, string testo, ModelloValoreControlloMasterCheck valore, bool mostraNonVerificabile,
        CategoriaControlloMasterCheck categoria, CategoriaLavoro categoriaLavoro) =>
        ValidaAsync(new ModelloControlloMasterCheck(Identity.NewIdentity(), IdCentro(centro), TipoModelloControlloMasterCheck.Custom,
            codice, nome, testo, false, new Nothing<EsitoNegativoModelloControlloMasterCheck>(), mostraNonVerificabile,
            valore.ToMaybe(), categoria, categoriaLavoro));

    /// <summary>
    /// Both kinds together: the yes/no flag is true, and the model keeps the caller's negative
    /// outcome and the wrapped value model.
    /// </summary>
    public Task<ModelloControlloMasterCheck> ControlloSiNoConControlliValoreAsync(Maybe<Centro> centro, CodiceControlloMasterCheck codice,
        string nome, string testo, Maybe<EsitoNegativoModelloControlloMasterCheck> esitoNegativo, ModelloValoreControlloMasterCheck valore,
        bool mostraNonVerificabile, CategoriaControlloMasterCheck categoria, CategoriaLavoro categoriaLavoro) =>
        ValidaAsync(new ModelloControlloMasterCheck(Identity.NewIdentity(), IdCentro(centro), TipoModelloControlloMasterCheck.Custom,
            codice, nome, testo, true, esitoNegativo, mostraNonVerificabile, valore.ToMaybe(), categoria, categoriaLavoro));

    /// <summary>
    /// Label type: the caller gives only code, name and text, while both categories are fixed to
    /// Altro and the not-verifiable flag to false.
    /// </summary>
    public Task<ModelloControlloMasterCheck> ControlloEtichettaAsync(Maybe<Centro> centro, CodiceControlloMasterCheck codice,
        string nome, string testo) =>
        ValidaAsync(new ModelloControlloMasterCheck(Identity.NewIdentity(), IdCentro(centro), TipoModelloControlloMasterCheck.Etichetta,
            codice, nome, testo, false, new Nothing<EsitoNegativoModelloControlloMasterCheck>(), false,
            new Nothing<ModelloValoreControlloMasterCheck>(), CategoriaControlloMasterCheck.Altro, CategoriaLavoro.Altro));

    public Task<ModelloControlloMasterCheck> ControlloPneumaticiAsync() =>
        ControlloDiSistemaAsync(TipoModelloControlloMasterCheck.Pneumatici, "PNEUMATICI", "Pneumatici",
            CategoriaControlloMasterCheck.Pneumatici, CategoriaLavoro.ServiziPneumatici);

    public Task<ModelloControlloMasterCheck> ControlloFreniAsync() =>
        ControlloDiSistemaAsync(TipoModelloControlloMasterCheck.Freni, "FRENI", "Freni",
            CategoriaControlloMasterCheck.FrenanteSospensioni, CategoriaLavoro.Altro);

    public Task<ModelloControlloMasterCheck> ControlloLampadeAsync() =>
        ControlloDiSistemaAsync(TipoModelloControlloMasterCheck.Lampade, "LAMPADE", "Lampade",
            CategoriaControlloMasterCheck.TergiLampade, CategoriaLavoro.Altro);

    /// <summary>
    /// The name is passed twice, as name and as text, and the code is parsed from the fixed text.
    /// For example, ControlloFreniAsync yields code FRENI with name and text Freni.
    /// </summary>
    private Task<ModelloControlloMasterCheck> ControlloDiSistemaAsync(TipoModelloControlloMasterCheck tipo, string codice, string nome,
        CategoriaControlloMasterCheck categoria, CategoriaLavoro categoriaLavoro) =>
        ValidaAsync(new ModelloControlloMasterCheck(Identity.NewIdentity(), new Nothing<Identity>(), tipo,
            CodiceControlloMasterCheck.Parse(codice), nome, nome, false, new Nothing<EsitoNegativoModelloControlloMasterCheck>(), false,
            new Nothing<ModelloValoreControlloMasterCheck>(), categoria, categoriaLavoro, nonModificabile: true));

    /// <summary>
    /// An absent centre gives an absent id, so the model is not tied to any centre.
    /// </summary>
    private static Maybe<Identity> IdCentro(Maybe<Centro> centro) => centro.Bind(c => c.Id.ToMaybe());

    private async Task<ModelloControlloMasterCheck> ValidaAsync(ModelloControlloMasterCheck modello)
    {
        // If the validator faults, the await rethrows and the model is never returned.
        await validator.ValidateAsync(modello);
        return modello;
    }
}
