namespace Priberex.DmcPlus.Application.Services.Commands;

/// <summary>
/// Merges the customers with the CRM codes CrmIds into the customer whose CRM code is Cliente.
/// </summary>
public class AggregazioneClienteCommand
{
    public string CodiceCentro { get; set; }
    public string Cliente { get; set; }
    public IEnumerable<string> CrmIds { get; set; } = Enumerable.Empty<string>();
}
