/*
 * Plain settable data for one check result, nested in the brake and tyre commands; collections
 * start empty rather than null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Priberex.DmcPlus.Application.Services.Commands;

public class ModificaControlloMasterCheckCommand
{
    public Guid Id { get; set; }
    /// <summary>
    /// Typed as object, so readers must cast it to the type they expect.
    /// </summary>
    public object Valore { get; set; }
    public string TipoEsito { get; set; }
    public bool? SuddivisioneAnteriorePosteriore { get; set; }
    public string Commento { get; set; }
    public string UnitaMisura { get; set; }
    public IEnumerable<string> MotivazioniAnteriori { get; set; } = Enumerable.Empty<string>();
    public IEnumerable<string> MotivazioniPosteriori { get; set; } = Enumerable.Empty<string>();
    public List<Guid> ListaFoto { get; set; } = new List<Guid>();
    public bool ProblemaPosticipato { get; set; }
}
