/*
 * Stores, deletes and reads attachment files on local disk, each keyed by a Guid and an extension.
 * All three operations build the path the same way, from the base folder fixed at construction.
 * Reading also resolves the MIME type from the extension; an extension missing from the table
 * makes the file unreadable through this service even when it exists on disk.
 */
using Microsoft.Extensions.Configuration;

namespace Priberex.DmcPlus.Infrastructure.Services;

/// <summary>
/// Keeps attachment files on local disk under FileService:StoragePath (relative to the
/// application folder, or absolute), as &lt;first two characters of the id&gt;/&lt;id&gt;&lt;extension&gt;,
/// the same layout as the image store.
/// </summary>
public class FileService : IFileService
{
    /// <summary>
    /// Lookup ignores case, so ".JPG" and ".jpg" both give image/jpeg; the extension passed in is
    /// still used unchanged in the path.
    /// </summary>
    private static readonly Dictionary<string, string> mimeTypes = new(StringComparer.OrdinalIgnoreCase)
    {
        [".jpg"] = "image/jpeg",
        [".jpeg"] = "image/jpeg",
        [".png"] = "image/png",
        [".gif"] = "image/gif",
        [".bmp"] = "image/bmp",
        [".webp"] = "image/webp",
        [".tif"] = "image/tiff",
        [".tiff"] = "image/tiff",
        [".heic"] = "image/heic",
        [".pdf"] = "application/pdf",
        [".txt"] = "text/plain",
        [".csv"] = "text/csv",
        [".xml"] = "application/xml",
        [".json"] = "application/json",
        [".doc"] = "application/msword",
        [".docx"] = "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
        [".xls"] = "application/vnd.ms-excel",
        [".xlsx"] = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
        [".zip"] = "application/zip",
        [".mp4"] = "video/mp4",
    };

    private readonly string basedir;

    public FileService(IConfiguration configuration)
    {
        // Path.Combine keeps an absolute StoragePath as it is; a missing setting leaves the
        // application folder itself as the base.
        basedir = Path.Combine(AppContext.BaseDirectory, configuration["FileService:StoragePath"] ?? string.Empty);
    }

    public async Task<long> SalvaFileAsync(byte[] contenuto, Guid id, string estensione)
    {
        var path = PercorsoFile(id, estensione);
        // The two-character subfolder may not exist yet, so it is created before the write.
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        await File.WriteAllBytesAsync(path, contenuto);
        // The size is read back from the disk after writing.
        return new FileInfo(path).Length;
    }

    public void EliminaFile(Guid id, string estensione)
    {
        var path = PercorsoFile(id, estensione);
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }

    public async Task<(byte[]? Contenuto, string? MimeType, bool IsImmagine)> LeggiFileAsync(Guid id, string estensione, bool verificaImmagine)
    {
        var path = PercorsoFile(id, estensione);
        // A null or empty extension has no entry in the table, so it gives the same null result as
        // a missing file.
        if (!File.Exists(path) || !mimeTypes.TryGetValue(estensione ?? string.Empty, out var mimeType))
        {
            return (null, null, false);
        }

        // IsImmagine is false whenever the caller did not ask for the check, even for an image.
        var isImmagine = verificaImmagine && mimeType.StartsWith("image/", StringComparison.Ordinal);
        return (await File.ReadAllBytesAsync(path), mimeType, isImmagine);
    }

    public async Task<(string? Base64, string? MimeType, bool IsImmagine)> LeggiFileBase64Async(Guid id, string estensione, bool verificaImmagine)
    {
        var (contenuto, mimeType, isImmagine) = await LeggiFileAsync(id, estensione, verificaImmagine);
        // The Base64 form is null exactly when the content is null; the MIME type and image flag
        // pass through unchanged.
        return (contenuto is null ? null : Convert.ToBase64String(contenuto), mimeType, isImmagine);
    }

    private string PercorsoFile(Guid id, string estensione)
    {
        var nome = id.ToString();
        // A Guid's string form always has 36 characters, so the first two always exist; e.g. id
        // 3f2a... with ".pdf" gives basedir/3f/3f2a....pdf.
        return Path.Combine(basedir, nome.Substring(0, 2), nome + estensione);
    }
}
