/*
 * Plain settable data holder with no logic; consumers decide validation and meaning.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.Application.Services.Commands;

public class CreaModificaClienteCommand
{
    public Identificativo Identificativo { get; set; } = new();
    public string CodiceCentro { get; set; } = string.Empty;
    public bool? Privacy { get; set; }
    public DateTime? DataSottoscrizionePrivacy { get; set; }
    public string? TipoCliente { get; set; }
    /// <summary>
    /// Nothing here ties ClienteB2C or ClienteB2B to TipoCliente; both may be set, or neither.
    /// </summary>
    public AnagraficaClienteB2C? ClienteB2C { get; set; }
    public AnagraficaClienteB2B? ClienteB2B { get; set; }
}
