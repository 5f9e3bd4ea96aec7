/*
 * Mutable class with settable properties, so unlike a record it compares by reference.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class DettaglioIspezioneVeicolo
{
    public Guid IdSchedaDiLavoro { get; set; }
    /// <summary>
    /// Starts as DettaglioValutazioneGenerica.Empty instead of being left unset.
    /// </summary>
    public DettaglioValutazioneGenerica CondizioniVeicolo { get; set; } = DettaglioValutazioneGenerica.Empty;
}
