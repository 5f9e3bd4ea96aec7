// Stand-in for the maker's DDD framework (Priberex.DddInfrastructure): only the members the parts call.
using System.ComponentModel;

namespace Priberex.DddInfrastructure.Core.Queries;

public class QueryParameters<TModel>
{
}

/// <summary>Page and order of a list query; Take &lt;= 0 means every item.</summary>
public class PagedQueryParameters<TModel> : QueryParameters<TModel>
{
    public int Skip { get; set; }
    public int Take { get; set; }
    public List<QuerySorting> Sortings { get; set; } = new();
}

public class QuerySorting
{
    public QuerySorting() { }

    public QuerySorting(string propertyName, ListSortDirection direction)
    {
        PropertyName = propertyName;
        Direction = direction;
    }

    public string PropertyName { get; set; } = string.Empty;
    public ListSortDirection Direction { get; set; }
}

public class QueryResult<T>
{
    public QueryResult() : this(Enumerable.Empty<T>()) { }

    public QueryResult(IEnumerable<T> items) => Items = items.ToList();

    public IEnumerable<T> Items { get; set; }
}

public class PagedQueryResult<T> : QueryResult<T>
{
    public PagedQueryResult() { }

    public PagedQueryResult(IEnumerable<T> items, int totalItemsCount) : base(items) => TotalItemsCount = totalItemsCount;

    public int TotalItemsCount { get; set; }
}
