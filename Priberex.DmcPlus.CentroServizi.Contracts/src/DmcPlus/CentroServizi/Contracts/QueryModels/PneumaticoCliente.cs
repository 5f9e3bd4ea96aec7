namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// A removed tyre handed back to the customer.
/// </summary>
public class PneumaticoCliente : PneumaticoConPosizioneUsura
{
}
