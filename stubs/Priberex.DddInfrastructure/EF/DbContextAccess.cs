// Stand-in for the maker's DDD framework (Priberex.DddInfrastructure): only the members the parts call.
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;

namespace Priberex.DddInfrastructure.EF;

/// <summary>The unit of work of one scope: the sets and entries of its DbContext.</summary>
public interface IDbContextAccess
{
    DbContext Context { get; }
    DbSet<T> GetDbSet<T>() where T : class;
    EntityEntry<T> Entry<T>(T entity) where T : class;
}

public sealed class DbContextAccess<TContext> : IDbContextAccess where TContext : DbContext
{
    public DbContextAccess(TContext context) => Context = context;

    public DbContext Context { get; }

    public DbSet<T> GetDbSet<T>() where T : class => Context.Set<T>();

    public EntityEntry<T> Entry<T>(T entity) where T : class => Context.Entry(entity);
}
