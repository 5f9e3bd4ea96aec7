// Stand-in for the maker's DDD framework (Priberex.DddInfrastructure): only the members the parts call.
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using NodaTime;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DddInfrastructure.EF;

/// <summary>
/// Stores an aggregate with its child entities. A save inserts a new aggregate or updates a stored one,
/// raising its <see cref="AggregateRoot.Version"/> by one (the concurrency token).
/// </summary>
public abstract class EFRepository<T> : IRepository<T> where T : AggregateRoot
{
    private readonly IDbContextAccess dbContextAccess;

    protected EFRepository(IDbContextAccess dbContextAccess) => this.dbContextAccess = dbContextAccess;

    /// <summary>The tracked set with, when asked, every navigation of the aggregate; deleted rows are not filtered.</summary>
    protected IQueryable<T> BuildBaseQuery(bool includeNavigations = true)
        => includeNavigations ? QueryIncludes.IncludeAll(dbContextAccess.GetDbSet<T>(), dbContextAccess.Context) : dbContextAccess.GetDbSet<T>();

    protected async Task<Maybe<T>> FindByQueryAsync(Expression<Func<T, bool>> predicate)
        => (await BuildBaseQuery().FirstOrDefaultAsync(predicate)).ToMaybe();

    public virtual Task<Maybe<T>> FindAsync(Identity id) => FindByQueryAsync(x => x.Id == id);

    public virtual async Task SaveAsync(T aggregate)
    {
        var context = dbContextAccess.Context;
        var entry = context.Entry(aggregate);
        var isNew = entry.State == EntityState.Added
                    || (entry.State == EntityState.Detached && !await dbContextAccess.GetDbSet<T>().AnyAsync(x => x.Id == aggregate.Id));
        if (isNew)
        {
            await OnBeforeInsertAsync(aggregate);
            aggregate.Version = 1;
            if (entry.State == EntityState.Detached)
                dbContextAccess.GetDbSet<T>().Add(aggregate);
        }
        else
        {
            await OnBeforeUpdateAsync(aggregate);
            if (entry.State == EntityState.Detached)
                dbContextAccess.GetDbSet<T>().Update(aggregate);
            aggregate.Version++;
        }
        await context.SaveChangesAsync();
        await OnAfterSaveAsync(aggregate);
    }

    public virtual async Task RemoveAsync(T aggregate)
    {
        await OnBeforeRemoveAsync(aggregate);
        dbContextAccess.GetDbSet<T>().Remove(aggregate);
        await dbContextAccess.Context.SaveChangesAsync();
    }

    protected virtual Task OnBeforeInsertAsync(T aggregate) => Task.CompletedTask;
    protected virtual Task OnBeforeUpdateAsync(T aggregate) => Task.CompletedTask;
    protected virtual Task OnBeforeRemoveAsync(T aggregate) => Task.CompletedTask;
    protected virtual Task OnAfterSaveAsync(T aggregate) => Task.CompletedTask;
}

/// <summary>Repository of an audited aggregate: fills the audit columns and deletes softly.</summary>
public abstract class AuditedEFRepository<T> : EFRepository<T>, IAuditedRepository<T> where T : AuditedAggregateRoot
{
    private readonly IDbContextAccess dbContextAccess;
    private readonly ICurrentUserInfoProvider currentUserInfoProvider;

    protected AuditedEFRepository(IDbContextAccess dbContextAccess, ICurrentUserInfoProvider currentUserInfoProvider) : base(dbContextAccess)
    {
        this.dbContextAccess = dbContextAccess;
        this.currentUserInfoProvider = currentUserInfoProvider;
    }

    /// <summary>Soft-deleted aggregates are not found.</summary>
    public override Task<Maybe<T>> FindAsync(Identity id) => FindByQueryAsync(x => x.Id == id && !x.Deleted);

    public Task<Maybe<T>> FindIncludingSoftDeletedAsync(Identity id) => FindByQueryAsync(x => x.Id == id);

    protected override async Task OnBeforeInsertAsync(T aggregate)
    {
        var now = SystemClock.Instance.GetCurrentInstant();
        aggregate.CreatedBy = aggregate.LastModifiedBy = currentUserInfoProvider.CurrentUserInfo;
        aggregate.CreationDate = aggregate.LastModifiedDate = now;
        await base.OnBeforeInsertAsync(aggregate);
    }

    protected override async Task OnBeforeUpdateAsync(T aggregate)
    {
        aggregate.LastModifiedBy = currentUserInfoProvider.CurrentUserInfo;
        aggregate.LastModifiedDate = SystemClock.Instance.GetCurrentInstant();
        await base.OnBeforeUpdateAsync(aggregate);
    }

    public virtual async Task SoftDeleteAsync(T aggregate)
    {
        aggregate.Deleted = true;
        aggregate.DeletedBy = currentUserInfoProvider.CurrentUserInfo.ToMaybe();
        aggregate.DeletedDate = SystemClock.Instance.GetCurrentInstant().ToMaybe();
        aggregate.Version++;
        await dbContextAccess.Context.SaveChangesAsync();
        await OnAfterSoftDeleteAsync(aggregate);
    }

    public virtual async Task UnDeleteAsync(T aggregate)
    {
        aggregate.Deleted = false;
        aggregate.DeletedBy = new Nothing<UserInfo>();
        aggregate.DeletedDate = new Nothing<Instant>();
        aggregate.Version++;
        await dbContextAccess.Context.SaveChangesAsync();
    }

    protected virtual Task OnAfterSoftDeleteAsync(T aggregate) => Task.CompletedTask;
}

public static class NavigationBuilderExtensions
{
    /// <summary>The navigation is loaded with its owner every time.</summary>
    public static Microsoft.EntityFrameworkCore.Metadata.Builders.ReferenceCollectionBuilder<TPrincipal, TDependent> UseEagerLoading<TPrincipal, TDependent>(
        this Microsoft.EntityFrameworkCore.Metadata.Builders.ReferenceCollectionBuilder<TPrincipal, TDependent> builder)
        where TPrincipal : class where TDependent : class
    {
        builder.Metadata.PrincipalToDependent?.SetIsEagerLoaded(true);
        return builder;
    }
}
