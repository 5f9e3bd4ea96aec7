/*
 * Creates service models in three work categories, each either global or for one centre. The two
 * forms call different constructor overloads, and the centre one takes the Centro itself. Every
 * model gets a new identity and is returned without any validation step.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

/// <summary>
/// Only the tyre services can be a seasonal change; the other categories never are.
/// </summary>
internal class ModelloServizioFactory : IModelloServizioFactory
{
    /// <summary>
    /// Global tyre service: the seasonal flag is passed through as the caller gives it, and the
    /// price may be absent.
    /// </summary>
    public ModelloServizio CreaGlobalePerServiziPneumatici(CodiceServizio codice, string nome, string descrizione, Maybe<Importo> prezzoUnitario, bool cambioStagionale) =>
        new(Identity.NewIdentity(), CategoriaLavoro.ServiziPneumatici, codice, nome, descrizione, prezzoUnitario, cambioStagionale);

    /// <summary>
    /// Same as the global tyre service, but owned by the given centre.
    /// </summary>
    public ModelloServizio CreaPerCentroPerServiziPneumatici(Centro centro, CodiceServizio codice, string nome, string descrizione, Maybe<Importo> prezzoUnitario, bool cambioStagionale) =>
        new(Identity.NewIdentity(), centro, CategoriaLavoro.ServiziPneumatici, codice, nome, descrizione, prezzoUnitario, cambioStagionale);

    /// <summary>
    /// The seasonal flag is always false here, as in the Altro methods.
    /// </summary>
    public ModelloServizio CreaGlobalePerManutenzioneSmr(CodiceServizio codice, string nome, string descrizione, Maybe<Importo> prezzoUnitario) =>
        new(Identity.NewIdentity(), CategoriaLavoro.ManutenzioneSmr, codice, nome, descrizione, prezzoUnitario, false);

    public ModelloServizio CreaPerCentroPerManutenzioneSmr(Centro centro, CodiceServizio codice, string nome, string descrizione, Maybe<Importo> prezzoUnitario) =>
        new(Identity.NewIdentity(), centro, CategoriaLavoro.ManutenzioneSmr, codice, nome, descrizione, prezzoUnitario, false);

    /// <summary>
    /// Catch-all category, with the seasonal flag set to false.
    /// </summary>
    public ModelloServizio CreaGlobalePerAltro(CodiceServizio codice, string nome, string descrizione, Maybe<Importo> prezzoUnitario) =>
        new(Identity.NewIdentity(), CategoriaLavoro.Altro, codice, nome, descrizione, prezzoUnitario, false);

    public ModelloServizio CreaPerCentroPerAltro(Centro centro, CodiceServizio codice, string nome, string descrizione, Maybe<Importo> prezzoUnitario) =>
        new(Identity.NewIdentity(), centro, CategoriaLavoro.Altro, codice, nome, descrizione, prezzoUnitario, false);
}
