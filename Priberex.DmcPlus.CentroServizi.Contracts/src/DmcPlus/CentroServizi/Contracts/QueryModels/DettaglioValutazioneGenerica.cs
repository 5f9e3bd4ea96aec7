/*
 * Mutable evaluation detail holding an outcome code, a comment and a list of photo ids.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class DettaglioValutazioneGenerica
{
    public string CodiceTipoEsito { get; set; }
    public string Commento { get; set; }
    public IEnumerable<Guid> ListaFoto { get; set; }

    /// <summary>
    /// Each access builds a new instance, with code "-" and a null comment and photo list.
    /// </summary>
    public static DettaglioValutazioneGenerica Empty => new()
    {
        CodiceTipoEsito = "-",
        Commento = null,
        ListaFoto = null
    };
}
