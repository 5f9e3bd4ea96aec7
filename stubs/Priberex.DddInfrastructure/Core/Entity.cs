// Stand-in for the maker's DDD framework (Priberex.DddInfrastructure): only the members the parts call.
using NodaTime;

namespace Priberex.DddInfrastructure.Core;

/// <summary>Something with an identity; two entities are the same when their ids are.</summary>
public abstract class Entity
{
    protected Entity() { }

    protected Entity(Identity id) => Id = id;

    public Identity Id { get; protected set; } = Identity.Empty;

    public override bool Equals(object? obj) => obj is Entity e && e.GetType() == GetType() && e.Id == Id;
    public override int GetHashCode() => Id.GetHashCode();
}

/// <summary>Root of an aggregate; <see cref="Version"/> grows by one at every saved change.</summary>
public abstract class AggregateRoot : Entity
{
    protected AggregateRoot() { }

    protected AggregateRoot(Identity id) : base(id) { }

    public ulong Version { get; internal set; }
}

/// <summary>Who did something: stored with the audited aggregates.</summary>
public class UserInfo
{
    public UserInfo(string username) => Username = username;

    public string Username { get; private set; }

    public override string ToString() => Username;
}

/// <summary>Aggregate that records who created, changed and (softly) deleted it, and when.</summary>
public abstract class AuditedAggregateRoot : AggregateRoot
{
    protected AuditedAggregateRoot() { }

    protected AuditedAggregateRoot(Identity id) : base(id) { }

    public UserInfo CreatedBy { get; internal set; } = new(string.Empty);
    public Instant CreationDate { get; internal set; }
    public UserInfo LastModifiedBy { get; internal set; } = new(string.Empty);
    public Instant LastModifiedDate { get; internal set; }
    public bool Deleted { get; internal set; }
    public Maybe<UserInfo> DeletedBy { get; internal set; } = new Nothing<UserInfo>();
    public Maybe<Instant> DeletedDate { get; internal set; } = new Nothing<Instant>();
}

/// <summary>The user that the audit columns name; handed in by the host.</summary>
public interface ICurrentUserInfoProvider
{
    UserInfo CurrentUserInfo { get; }
}

public interface IRepository<T> where T : AggregateRoot
{
    Task<Maybe<T>> FindAsync(Identity id);
    Task SaveAsync(T aggregate);
    Task RemoveAsync(T aggregate);
}

public interface IAuditedRepository<T> : IRepository<T> where T : AuditedAggregateRoot
{
}
