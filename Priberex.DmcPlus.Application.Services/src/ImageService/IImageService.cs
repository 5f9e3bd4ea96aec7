namespace Priberex.DmcPlus.Application.Services.ImageService;
 

/// <summary>
/// Stores and reads images as base64 text, keyed by a Guid that is handed back as a string.
/// </summary>
public interface IImageService
{
    /// <summary>
    /// Salva un'immagine codificata in base64 sullo storaged, rimuove il prefisso e comprime l'immagine se necessario.
    /// </summary>
    /// <param name="datiImmagine">Immagine codificata base64 con prefisso ("data:image/png;base64,").</param>
    /// <returns>Id dell'immagine salvata.</returns>
    string PersistiImmagineSuStorage(string datiImmagine);

    /// <summary>
    /// Legge il contenuto di un'immagine dallo storage e lo ritorna codificato in base64.
    /// </summary>
    /// <param name="guidFile">Id dell'immagine da leggere</param>
    string LeggiImmagineBase64DaStorage(Guid guidFile);

    /// <summary>
    /// Legge il contenuto di un'immagine dallo storage e lo ritorna codificato in base64.
    /// </summary>
    /// <param name="idImmagine">Id dell'immagine in formato stringa</param>
    string LeggiImmagineBase64DaStorage(string idImmagine);
    
    /// <summary>
    /// Rimuove un'immagine dallo storage.
    /// </summary>
    bool RimuoviImmagineBase64DaStorage(Guid guidFile);
}
