// Stand-in for the maker's import/export library: the Excel export, handed on to ClosedXML.
using System.Collections;
using System.Collections.Concurrent;
using System.Globalization;
using System.Reflection;
using ClosedXML.Excel;

namespace Priberex.ImportExport.Core.Excel;

/// <summary>
/// Writes a sequence of rows as one worksheet of an in-memory workbook. For each row type, Export
/// looks up once a configuration subclass found by reflection and caches it for the process. It
/// takes the readable public properties, in metadata-token order, as columns, writes a bold header
/// row and then one row per item, and returns the saved bytes. ValoreCella turns each value into a
/// cell, writing a configured date format as text. Any exception, or an earlier result that failed,
/// gives Success false.
/// </summary>
public class ExcelExport : IExcelExport
{
    private static readonly ConcurrentDictionary<Type, object?> configurazioni = new();

    private readonly Func<string, string?>? localizzatore;

    /// <summary>
    /// localizzatore gives the header text of a property name (null keeps the name); it is used
    /// only for row types whose configuration calls LocalizeColumnHeaders.
    /// </summary>
    public ExcelExport(Func<string, string?>? localizzatore = null)
    {
        this.localizzatore = localizzatore;
    }

    public ExcelExportResult Export<T>(IEnumerable<T> items, string? sheetName = null, ExcelFileFormat fileFormat = ExcelFileFormat.Xlsx, ExcelExportResult? lastOperation = null)
    {
        if (lastOperation is { Success: false })
        {
            return new ExcelExportResult { Success = false };
        }

        try
        {
            var configurazione = (ConventionBasedImportExportConfiguration<T>?)configurazioni.GetOrAdd(typeof(T), CercaConfigurazione);
            var nomeFoglio = sheetName ?? configurazione?.SheetName ?? typeof(T).Name;
            var proprieta = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .Where(p => configurazione?.EscludiCollezioni != true || !IsCollezione(p.PropertyType))
                .OrderBy(p => p.MetadataToken)
                .ToList();

            using var workbook = lastOperation is null ? new XLWorkbook() : new XLWorkbook(new MemoryStream(lastOperation.FileBinary!));
            var foglio = workbook.AddWorksheet(nomeFoglio);

            for (var colonna = 0; colonna < proprieta.Count; colonna++)
            {
                var nome = proprieta[colonna].Name;
                var intestazione = configurazione?.LocalizzaIntestazioni == true ? localizzatore?.Invoke(nome) ?? nome : nome;
                foglio.Cell(1, colonna + 1).Value = intestazione;
            }
            foglio.Row(1).Style.Font.Bold = true;

            var riga = 2;
            foreach (var item in items)
            {
                for (var colonna = 0; colonna < proprieta.Count; colonna++)
                {
                    var valore = proprieta[colonna].GetValue(item);
                    foglio.Cell(riga, colonna + 1).Value = ValoreCella(valore, proprieta[colonna].Name, configurazione);
                }
                riga++;
            }

            using var stream = new MemoryStream();
            workbook.SaveAs(stream);
            return new ExcelExportResult
            {
                Success = true,
                FileBinary = stream.ToArray(),
                FileName = lastOperation?.FileName ?? nomeFoglio + ".xlsx"
            };
        }
        catch (Exception)
        {
            return new ExcelExportResult { Success = false };
        }
    }

    private static XLCellValue ValoreCella<T>(object? valore, string nomeProprieta, ConventionBasedImportExportConfiguration<T>? configurazione)
    {
        switch (valore)
        {
            case null:
                return Blank.Value;
            case DateTime data when configurazione != null && configurazione.FormatiData.TryGetValue(nomeProprieta, out var formato):
                return data.ToString(formato(CultureInfo.CurrentCulture.DateTimeFormat), CultureInfo.CurrentCulture);
            case DateTime data:
                return data;
            case bool b:
                return b;
            case string s:
                return s;
            case byte or sbyte or short or ushort or int or uint or long or ulong or float or double or decimal:
                return Convert.ToDouble(valore, CultureInfo.InvariantCulture);
            case IEnumerable collezione:
                return string.Join(", ", collezione.Cast<object?>());
            default:
                return valore.ToString();
        }
    }

    private static bool IsCollezione(Type type) => type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type);

    /// <summary>
    /// The first concrete subclass of ConventionBasedImportExportConfiguration&lt;T&gt; in the loaded
    /// assemblies, or null (plain convention).
    /// </summary>
    private static object? CercaConfigurazione(Type rowType)
    {
        var baseType = typeof(ConventionBasedImportExportConfiguration<>).MakeGenericType(rowType);
        foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            Type?[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types;
            }

            var type = types.FirstOrDefault(t => t is { IsAbstract: false } && baseType.IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null);
            if (type != null)
            {
                return Activator.CreateInstance(type);
            }
        }
        return null;
    }
}
