/*
 * Plain settable data for one tyre check: identity, size fields, three wear readings, rim details
 * and two nested condition results, with no logic or validation.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using System;

namespace Priberex.DmcPlus.Application.Services.Commands;
public class ModificaControlloPneumaticoCommand
{
    public Guid IdPneumatico { get; set; }
    public bool Nuovo { get; set; }
    public PosizionePneumatico Posizione { get; set; }
    public string Categoria { get; set; }
    public string Destinazione { get; set; }
    public Guid IdMarca { get; set; }
    /// <summary>
    /// The numeric size parts are nullable, so a missing part stays null rather than zero.
    /// </summary>
    public int? MisuraLarghezza { get; set; }
    public int? MisuraSerie { get; set; }
    public string MisuraStruttura { get; set; }
    public int? MisuraDiametro { get; set; }
    public int? MisuraIndiceCarico { get; set; }
    public string MisuraIndiceVelocita { get; set; }
    public string Modello { get; set; }
    public string Dot { get; set; }
    /// <summary>
    /// The three wear readings are nullable and independent, so any subset may be set.
    /// </summary>
    public decimal? UsuraInterno { get; set; }
    public decimal? UsuraCentro { get; set; }
    public decimal? UsuraEsterno { get; set; }
    public string TipoCerchio { get; set; }
    public string Ubicazione { get; set; }
    public ModificaControlloMasterCheckCommand CondizionePneumatico { get; set; }
    public ModificaControlloMasterCheckCommand CondizioneValvolaElettronica { get; set; }
    public bool ProblemaPosticipato { get; set; }
}
