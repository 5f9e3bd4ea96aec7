/*
 * Flat read model of one vehicle for listings, holding ids and display names rather than linked
 * aggregates; every property is init-only, so an instance is set once when it is built and never
 * changed afterwards.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

/// <summary>
/// Vehicle as listed in the vehicles view, with the names of its customer, manager and driver.
/// </summary>
public class VeicoloView
{
    public Identity     Id                      { get; init; } = Identity.Empty;
    public Identity     IdProprieta             { get; init; } = Identity.Empty;
    public Identity     IdCliente               { get; init; } = Identity.Empty;
    /// <summary>
    /// Left unset, TipoCliente reads as B2C and Tipo as Auto rather than as an empty value, so a
    /// missing value looks the same as those real choices.
    /// </summary>
    public TipoCliente  TipoCliente             { get; init; } = TipoCliente.B2C;
    public string       DenominazioneCliente    { get; init; } = string.Empty;
    public string       DenominazioneGestore    { get; init; } = string.Empty;
    public string       DenominazioneDriver     { get; init; } = string.Empty;
    public string       Targa                   { get; init; } = string.Empty;
    public TipoVeicolo  Tipo                    { get; init; } = TipoVeicolo.Auto;
    public string       Marca                   { get; init; } = string.Empty;
    public string       Modello                 { get; init; } = string.Empty;
}
