// Stand-in for the maker's DDD framework (Priberex.DddInfrastructure): only the members the parts call.
using System.ComponentModel;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;

namespace Priberex.DddInfrastructure.EF;

/// <summary>Read side over one set (a table or a view) of the context.</summary>
public abstract class EFQuery<T> where T : class
{
    private readonly IDbContextAccess dbContextAccess;

    protected EFQuery(IDbContextAccess dbContextAccess) => this.dbContextAccess = dbContextAccess;

    protected DbSet<T> DbSet => dbContextAccess.GetDbSet<T>();

    /// <summary>
    /// The set with, when asked, every navigation of the aggregate; deleted rows are not filtered. Rows of a view
    /// are read untracked, so rows sharing an id (one per tyre, say) stay distinct.
    /// </summary>
    protected IQueryable<T> BuildBaseQuery(bool includeNavigations = true)
    {
        IQueryable<T> set = typeof(Entity).IsAssignableFrom(typeof(T)) ? dbContextAccess.GetDbSet<T>() : dbContextAccess.GetDbSet<T>().AsNoTracking();
        return includeNavigations ? QueryIncludes.IncludeAll(set, dbContextAccess.Context) : set;
    }

    protected virtual IQueryable<T> BuildQuery() => BuildBaseQuery();

    /// <summary>
    /// Counts, orders by the parameters' sortings, takes the page on the database and projects the rows read (the
    /// projections call Maybe and value-object members, which run in memory). A sorting that names a property of the
    /// model only is applied after the projection, on every row.
    /// </summary>
    protected async Task<PagedQueryResult<TModel>> QueryAsync<TModel>(IQueryable<T> query, PagedQueryParameters<TModel> parameters,
        Expression<Func<T, TModel>> projection)
    {
        var total = await query.CountAsync();
        var sortings = parameters.Sortings ?? new List<QuerySorting>();
        var project = projection.Compile();
        if (sortings.All(s => typeof(T).GetProperty(s.PropertyName) is not null))
        {
            query = QuerySortings.Apply(query, sortings);
            if (parameters.Skip > 0)
                query = query.Skip(parameters.Skip);
            if (parameters.Take > 0)
                query = query.Take(parameters.Take);
            return new PagedQueryResult<TModel>((await query.ToListAsync()).Select(project).ToList(), total);
        }

        var models = QuerySortings.Apply((await query.ToListAsync()).Select(project).AsQueryable(),
            sortings.Where(s => typeof(TModel).GetProperty(s.PropertyName) is not null));
        if (parameters.Skip > 0)
            models = models.Skip(parameters.Skip);
        if (parameters.Take > 0)
            models = models.Take(parameters.Take);
        return new PagedQueryResult<TModel>(models.ToList(), total);
    }
}

/// <summary>Read side over an aggregate's table; soft-deleted aggregates are left out of <see cref="BuildQuery"/>.</summary>
public abstract class EFAggregateRootQuery<T> : EFQuery<T> where T : AggregateRoot
{
    protected EFAggregateRootQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess) { }

    protected override IQueryable<T> BuildQuery()
        => typeof(AuditedAggregateRoot).IsAssignableFrom(typeof(T))
            ? BuildBaseQuery().Where(SoftDelete.NotDeleted<T>())
            : BuildBaseQuery();
}

internal static class QuerySortings
{
    public static IQueryable<TItem> Apply<TItem>(IQueryable<TItem> query, IEnumerable<QuerySorting> sortings)
    {
        var first = true;
        foreach (var s in sortings)
        {
            var x = Expression.Parameter(typeof(TItem), "x");
            var body = Expression.Property(x, s.PropertyName);
            var lambda = Expression.Lambda(body, x);
            var method = (first, s.Direction) switch
            {
                (true, ListSortDirection.Ascending) => nameof(Queryable.OrderBy),
                (true, _) => nameof(Queryable.OrderByDescending),
                (false, ListSortDirection.Ascending) => nameof(Queryable.ThenBy),
                _ => nameof(Queryable.ThenByDescending)
            };
            query = (IQueryable<TItem>)typeof(Queryable).GetMethods()
                .Single(m => m.Name == method && m.GetParameters().Length == 2)
                .MakeGenericMethod(typeof(TItem), body.Type)
                .Invoke(null, new object[] { query, lambda })!;
            first = false;
        }
        return query;
    }
}

internal static class QueryIncludes
{
    /// <summary>Includes every navigation reachable from the entity: the whole aggregate.</summary>
    public static IQueryable<T> IncludeAll<T>(IQueryable<T> query, DbContext context) where T : class
    {
        var entityType = context.Model.FindEntityType(typeof(T));
        if (entityType is null)
            return query;
        foreach (var path in Paths(entityType, string.Empty, new HashSet<IEntityType> { entityType }))
            query = query.Include(path);
        return query;
    }

    private static IEnumerable<string> Paths(IEntityType type, string prefix, HashSet<IEntityType> seen)
    {
        foreach (var nav in type.GetNavigations().Where(n => !n.IsOnDependent && !seen.Contains(n.TargetEntityType)))
        {
            var path = prefix + nav.Name;
            var deeper = Paths(nav.TargetEntityType, path + ".", new HashSet<IEntityType>(seen) { nav.TargetEntityType }).ToList();
            if (deeper.Count == 0)
                yield return path;
            foreach (var p in deeper)
                yield return p;
        }
    }
}

internal static class SoftDelete
{
    /// <summary>x => !x.Deleted, for an audited aggregate type.</summary>
    public static Expression<Func<T, bool>> NotDeleted<T>()
    {
        var x = Expression.Parameter(typeof(T), "x");
        return Expression.Lambda<Func<T, bool>>(Expression.Not(Expression.Property(x, nameof(AuditedAggregateRoot.Deleted))), x);
    }
}
