/*
 * Declares creators of ModelloServizio in three regions. Each region has a global variant and a
 * per-Centro variant, and the per-Centro one differs only by a leading Centro argument. Every
 * variant takes a code, name, description and optional unit price.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

public interface IModelloServizioFactory
{
    #region Pneumatici
    /// <summary>
    /// Only the pneumatici variants take the cambioStagionale flag; the Smr and Altro variants have
    /// no such argument.
    /// </summary>
    ModelloServizio CreaGlobalePerServiziPneumatici(CodiceServizio codice, string nome, string descrizione, Maybe<Importo> prezzoUnitario, bool cambioStagionale);
    ModelloServizio CreaPerCentroPerServiziPneumatici(Centro centro, CodiceServizio codice, string nome, string descrizione, Maybe<Importo> prezzoUnitario, bool cambioStagionale);
    #endregion

    #region Manutenzìone Smr
    ModelloServizio CreaGlobalePerManutenzioneSmr(CodiceServizio codice, string nome, string descrizione, Maybe<Importo> prezzoUnitario);
    ModelloServizio CreaPerCentroPerManutenzioneSmr(Centro centro, CodiceServizio codice, string nome, string descrizione, Maybe<Importo> prezzoUnitario);
    #endregion

    #region Altro
    ModelloServizio CreaGlobalePerAltro(CodiceServizio codice, string nome, string descrizione, Maybe<Importo> prezzoUnitario);
    ModelloServizio CreaPerCentroPerAltro(Centro centro, CodiceServizio codice, string nome, string descrizione, Maybe<Importo> prezzoUnitario);
    #endregion
}
