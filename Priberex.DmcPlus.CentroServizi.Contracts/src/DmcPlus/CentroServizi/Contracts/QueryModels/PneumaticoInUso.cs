namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// A tyre fitted on the vehicle.
/// </summary>
public class PneumaticoInUso : PneumaticoConPosizioneUsura
{
}
