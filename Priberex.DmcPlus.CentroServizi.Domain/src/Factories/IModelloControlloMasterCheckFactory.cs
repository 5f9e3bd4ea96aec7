/*
 * Declares asynchronous builders of ModelloControlloMasterCheck, one per kind of check. The first
 * four take a Maybe<Centro>, so a model can be built with or without a Centro, plus a code, name
 * and text. The last three take no arguments.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

public interface IModelloControlloMasterCheckFactory
{
    /// <summary>
    /// This variant takes an optional esitoNegativo and no valore model, plus the
    /// mostraNonVerificabile flag and both categories.
    /// </summary>
    Task<ModelloControlloMasterCheck> ControlloSiNoAsync(
        Maybe<Centro> centro,
        CodiceControlloMasterCheck codice,
        string nome,
        string testo,
        Maybe<EsitoNegativoModelloControlloMasterCheck> esitoNegativo,
        bool mostraNonVerificabile,
        CategoriaControlloMasterCheck categoria,
        CategoriaLavoro categoriaLavoro
    );

    /// <summary>
    /// This variant takes a required ModelloValoreControlloMasterCheck and no esitoNegativo.
    /// </summary>
    Task<ModelloControlloMasterCheck> ControlloConControlliValoreAsync(
        Maybe<Centro> centro,
        CodiceControlloMasterCheck codice,
        string nome,
        string testo,
        ModelloValoreControlloMasterCheck valore,
        bool mostraNonVerificabile,
        CategoriaControlloMasterCheck categoria,
        CategoriaLavoro categoriaLavoro
    );

    /// <summary>
    /// This variant combines both: an optional esitoNegativo plus a required valore model.
    /// </summary>
    Task<ModelloControlloMasterCheck> ControlloSiNoConControlliValoreAsync(
        Maybe<Centro> centro,
        CodiceControlloMasterCheck codice,
        string nome,
        string testo,
        Maybe<EsitoNegativoModelloControlloMasterCheck> esitoNegativo,
        ModelloValoreControlloMasterCheck valore,
        bool mostraNonVerificabile,
        CategoriaControlloMasterCheck categoria,
        CategoriaLavoro categoriaLavoro
    );

    /// <summary>
    /// Takes only Centro, code, name and text, with no categories and no mostraNonVerificabile
    /// flag.
    /// </summary>
    Task<ModelloControlloMasterCheck> ControlloEtichettaAsync(
        Maybe<Centro> centro,
        CodiceControlloMasterCheck codice,
        string nome,
        string testo
    );

    /// <summary>
    /// These builders take no arguments, so the caller supplies no Centro, code or text for them.
    /// </summary>
    Task<ModelloControlloMasterCheck> ControlloPneumaticiAsync();

    Task<ModelloControlloMasterCheck> ControlloFreniAsync();

    Task<ModelloControlloMasterCheck> ControlloLampadeAsync();
}
