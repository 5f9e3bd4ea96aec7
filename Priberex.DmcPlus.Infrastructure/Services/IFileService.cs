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
    /// Content, MIME type and whether the file is an image. Content and MIME type are null when the
    /// file is missing or its extension has no known MIME type. With soloSeImmagine (list pages,
    /// which show a preview of images only) the content of a file that is not an image is not read
    /// and comes back null.
    /// </summary>
    Task<(byte[]? Contenuto, string? MimeType, bool IsImmagine)> LeggiFileAsync(Guid id, string estensione, bool soloSeImmagine);

    /// <summary>
    /// As LeggiFileAsync, with the content in Base64.
    /// </summary>
    Task<(string? Base64, string? MimeType, bool IsImmagine)> LeggiFileBase64Async(Guid id, string estensione, bool soloSeImmagine);
}
