namespace Priberex.DmcPlus.Application.Services.Commands;

/// <summary>
/// Merges the vehicles with the CRM codes CrmIds into the vehicle whose CRM code is Veicolo.
/// </summary>
public class AggregazioneVeicoloCommand
{
    public string CodiceCentro { get; set; }
    public string Veicolo { get; set; }
    public IEnumerable<string> CrmIds { get; set; } = Enumerable.Empty<string>();
}
