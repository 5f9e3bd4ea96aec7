/*
 * Records one tyre check, identified by IdPneumatico, with one outcome for the tyre condition and
 * one for the electronic valve condition. Both outcomes start as
 * EsitoControlloPneumatico.NonImpostato(), so the Obsolete constructor yields an instance with
 * both unset.
 */
using Priberex.DddInfrastructure.Core;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class ControlloPneumatico : ValueObject<ControlloPneumatico>
{
    /// <summary>
    /// These constant codes name the two outcomes held by this type.
    /// </summary>
    public const string CodiceCondizionePneumatico = "CondizionePneumatico";
    public const string CodiceCondizioneValvolaElettronica = "CondizioneValvolaElettronica";

    [JsonInclude]
    public Identity IdPneumatico { get; private set; }

    [JsonInclude]
    public EsitoControlloPneumatico CondizionePneumatico { get; private set; } = EsitoControlloPneumatico.NonImpostato();

    [JsonInclude]
    public EsitoControlloPneumatico CondizioneValvolaElettronica { get; private set; } = EsitoControlloPneumatico.NonImpostato();

    [Obsolete]
    public ControlloPneumatico()
    {

    }

    public ControlloPneumatico(
        Identity idPneumatico,
        EsitoControlloPneumatico condizionePneumatico,
        EsitoControlloPneumatico condizioneValvolaElettronica)
    {
        IdPneumatico = idPneumatico;
        this.CondizionePneumatico = condizionePneumatico;
        this.CondizioneValvolaElettronica = condizioneValvolaElettronica;
    }
}
