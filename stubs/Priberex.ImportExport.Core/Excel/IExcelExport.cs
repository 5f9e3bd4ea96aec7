// Stand-in for the maker's import/export library: the Excel export surface the application calls.
namespace Priberex.ImportExport.Core.Excel;

public enum ExcelFileFormat
{
    Xlsx
}

public class ExcelExportResult
{
    public bool Success { get; init; }
    public byte[]? FileBinary { get; init; }
    public string? FileName { get; init; }
}

public interface IExcelExport
{
    /// <summary>
    /// Writes the items as one sheet. sheetName, when given, wins over the configured one, which
    /// wins over the type name. Passing the result of an earlier call adds the sheet to that
    /// workbook. Success is false when the workbook cannot be written.
    /// </summary>
    ExcelExportResult Export<T>(IEnumerable<T> items, string? sheetName = null, ExcelFileFormat fileFormat = ExcelFileFormat.Xlsx, ExcelExportResult? lastOperation = null);
}
