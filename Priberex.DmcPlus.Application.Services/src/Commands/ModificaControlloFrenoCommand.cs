/*
 * Plain settable data for one brake check, with no logic; the nested disc and pad result commands
 * start null.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.Application.Services.Commands;

public class ModificaControlloFrenoCommand
{
    public bool Nuovo { get; set; }
    public PosizionePneumatico Posizione { get; set; }
    public TipologiaFreno Tipo { get; set; }
    public ModificaControlloMasterCheckCommand EsitoControlloDiscoFreno { get; set; }
    /// <summary>
    /// Nullable, so an absent measure stays null instead of reading as zero.
    /// </summary>
    public decimal? DiscoFrenoMisuraCostruttore { get; set; }
    public decimal? DiscoFrenoMisuraRilevata { get; set; }
    public ModificaControlloPastigliaFrenoCommand EsitoControlloPastigliaFreno { get; set; }
    public bool ProblemaPosticipato { get; set; }
}
