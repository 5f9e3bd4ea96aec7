// Stand-in for the maker's import/export library: the convention-based layout of an exported
// row type. Only what the export configurations of the application call is here.
using System.Globalization;
using System.Linq.Expressions;

namespace Priberex.ImportExport.Core;

/// <summary>
/// Layout of the rows of type T. By convention every public property is a column; a subclass
/// with a parameterless constructor changes that, and the exporter finds it by reflection.
/// </summary>
public abstract class ConventionBasedImportExportConfiguration<T>
{
    private readonly GlobalOptionsBuilder globalOptions = new();

    internal string? SheetName => globalOptions.NomeFoglio;
    internal bool LocalizzaIntestazioni => globalOptions.Localizza;
    internal bool EscludiCollezioni { get; private set; }
    internal Dictionary<string, Func<DateTimeFormatInfo, string>> FormatiData { get; } = new();

    protected GlobalOptionsBuilder GlobalOptions() => globalOptions;

    /// <summary>
    /// Leaves out every property that is a collection (a string is not one).
    /// </summary>
    protected void ExcludeCollection() => EscludiCollezioni = true;

    protected PropertyOptionsBuilder OverrideProperty<TProperty>(Expression<Func<T, TProperty>> property)
    {
        var corpo = property.Body is UnaryExpression conversione ? conversione.Operand : property.Body;
        var nome = ((MemberExpression)corpo).Member.Name;
        return new PropertyOptionsBuilder(formato => FormatiData[nome] = formato);
    }
}

public class GlobalOptionsBuilder
{
    internal string? NomeFoglio { get; private set; }
    internal bool Localizza { get; private set; }

    public GlobalOptionsBuilder SheetName(string sheetName)
    {
        NomeFoglio = sheetName;
        return this;
    }

    /// <summary>
    /// Column headers go through the localiser handed to the exporter.
    /// </summary>
    public GlobalOptionsBuilder LocalizeColumnHeaders()
    {
        Localizza = true;
        return this;
    }
}

public class PropertyOptionsBuilder
{
    private readonly Action<Func<DateTimeFormatInfo, string>> impostaFormatoData;

    internal PropertyOptionsBuilder(Action<Func<DateTimeFormatInfo, string>> impostaFormatoData)
    {
        this.impostaFormatoData = impostaFormatoData;
    }

    /// <summary>
    /// The date is written as text in this .NET format, taken from the current culture.
    /// </summary>
    public PropertyOptionsBuilder DateTimeFormat(Func<DateTimeFormatInfo, string> format)
    {
        impostaFormatoData(format);
        return this;
    }
}
