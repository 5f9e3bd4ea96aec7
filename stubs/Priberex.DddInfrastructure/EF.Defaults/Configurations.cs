// Stand-in for the maker's DDD framework (Priberex.DddInfrastructure): only the members the parts call.
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;

namespace Priberex.DddInfrastructure.EF.Defaults
{
    /// <summary>Key of an entity: its <see cref="Identity"/> as a uuid column "Id", never generated.</summary>
    public class EntityConfiguration<T> : IEntityTypeConfiguration<T> where T : Entity
    {
        public virtual void Configure(EntityTypeBuilder<T> builder)
        {
            builder.HasKey(x => x.Id);
            builder.Property(x => x.Id)
                .HasConversion(x => x.Value, x => Identity.From(x))
                .HasColumnName("Id")
                .ValueGeneratedNever();
        }
    }

    /// <summary>An aggregate adds its <see cref="AggregateRoot.Version"/>, the concurrency token.</summary>
    public class AggregateRootConfiguration<T> : EntityConfiguration<T> where T : AggregateRoot
    {
        public override void Configure(EntityTypeBuilder<T> builder)
        {
            base.Configure(builder);
            builder.Property(x => x.Version)
                .HasColumnType("numeric(20,0)")
                .IsConcurrencyToken();
        }
    }
}

namespace Priberex.DddInfrastructure.EF.PostgreSQL.Defaults
{
    using Priberex.DddInfrastructure.EF.Defaults;

    /// <summary>
    /// An audited aggregate adds the audit block: who and when created, changed and deleted it. Deleted
    /// rows stay in the table; queries filter on Deleted themselves.
    /// </summary>
    public class AuditedAggregateRootConfiguration<T> : AggregateRootConfiguration<T> where T : AuditedAggregateRoot
    {
        public override void Configure(EntityTypeBuilder<T> builder)
        {
            base.Configure(builder);
            builder.Property(x => x.CreatedBy).HasJsonbColumnType();
            builder.Property(x => x.CreationDate).HasColumnType("timestamp with time zone");
            builder.Property(x => x.LastModifiedBy).HasJsonbColumnType();
            builder.Property(x => x.LastModifiedDate).HasColumnType("timestamp with time zone");
            builder.Property(x => x.Deleted);
            builder.Property(x => x.DeletedBy).HasJsonbColumnType();
            builder.Property(x => x.DeletedDate).HasJsonbColumnType();
        }
    }
}
