/*
 * Plain request data: CodiceTipoEsito defaults to "-", while Commento and ListaFoto stay null
 * unless assigned.
 */
namespace Priberex.DmcPlus.Application.Services.Commands
{
    public class ModificaValutazioneGenericaCommand
    {
        public string CodiceTipoEsito { get; set; } = "-";
        public string Commento { get; set; }
        public IEnumerable<Guid> ListaFoto { get; set; }
    }
}
