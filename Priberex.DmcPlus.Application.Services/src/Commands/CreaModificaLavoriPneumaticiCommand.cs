/*
 * Settable data holder pairing a code and an optional identifier with three collections; no logic.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.Application.Services.Commands;

public class CreaModificaLavoriPneumaticiCommand
{
    public string CodiceCentro { get; set; } = string.Empty;
    public Identificativo? Identificativo { get; set; }

    /// <summary>
    /// Collections start empty, so enumerating them needs no null check unless a caller assigns
    /// null.
    /// </summary>
    public IEnumerable<Lavoro> Lavori { get; set; } = new List<Lavoro>();
    public IEnumerable<PneumaticoInUso> PneumaticiInUso { get; set; } = new List<PneumaticoInUso>();
    public IEnumerable<PneumaticoInDeposito> PneumaticiInDeposito { get; set; } = new List<PneumaticoInDeposito>();
    /// <summary>
    /// Unset, this holds the enum's zero value.
    /// </summary>
    public TipoAttivitaErp AttivitaErp { get; set; }
    public bool SolaLettura { get; set; }
}
