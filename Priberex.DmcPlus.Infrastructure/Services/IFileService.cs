namespace Priberex.DmcPlus.Infrastructure.Services;

/// <summary>
/// Store of attachment files, keyed by the attachment id and its extension (with the leading
/// dot, or empty).
/// </summary>
public interface IFileService
{
    /// <summary>
    /// Writes the file, replacing any earlier one with the same key, and returns its stored size in
    /// bytes.
    /// </summary>
    Task<long> SalvaFileAsync(byte[] contenuto, Guid id, string estensione);

    /// <summary>
    /// Deletes the file; a missing file is not an error.
    /// </summary>
    void EliminaFile(Guid id, string estensione);

    /// <summary>
    /// Content, MIME type and, when verificaImmagine is asked (list pages, which show images as
    /// such), whether the file is an image. Content and MIME type are null when the file is missing
    /// or its extension has no known MIME type.
    /// </summary>
    Task<(byte[]? Contenuto, string? MimeType, bool IsImmagine)> LeggiFileAsync(Guid id, string estensione, bool verificaImmagine);

    /// <summary>
    /// As LeggiFileAsync, with the content in Base64.
    /// </summary>
    Task<(string? Base64, string? MimeType, bool IsImmagine)> LeggiFileBase64Async(Guid id, string estensione, bool verificaImmagine);
}
