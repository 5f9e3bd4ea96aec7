/*
 * Settable data holder with no logic; validation belongs to whatever reads it.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.Application.Services.Commands;

public class CreaModificaSchedaLavoroCommand
{
    /// <summary>
    /// Identificativo starts as a new instance, while Veicolo, Cliente and Appuntamento stay null
    /// until set.
    /// </summary>
    public Identificativo Identificativo { get; set; } = new();
    public Identificativo? Veicolo { get; set; }
    public Identificativo? Cliente { get; set; }

    public string CodiceCentro { get; set; } = string.Empty;
    public string? NoteInterne { get; set; }
    public string? NoteCliente { get; set; }
    public DateTime? DataProssimaRevisione { get; set; }
    public int? Km { get; set; }
    public string? NumeroChiave { get; set; }
    public Appuntamento? Appuntamento { get; set; }
}
