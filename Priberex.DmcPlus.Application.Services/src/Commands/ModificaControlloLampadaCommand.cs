/*
 * Pairs one lamp position with its check results; the list starts empty rather than null.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using System.Collections.Generic;

namespace Priberex.DmcPlus.Application.Services.Commands;

public class ModificaControlloLampadaCommand
{
    public PosizioneLampada Posizione { get; set; }
    public List<ModificaEsitoControlloLampadaCommand> Controlli { get; set; } = new List<ModificaEsitoControlloLampadaCommand>();
}
