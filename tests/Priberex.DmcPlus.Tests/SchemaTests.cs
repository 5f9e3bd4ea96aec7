/*
 * Builds the schema on an empty PostgreSQL database under a random name, then reads every entity
 * type mapped to a view, so a view that cannot be queried makes the test throw.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Xunit;

namespace Priberex.DmcPlus.Tests;

public class SchemaTests
{
    [Fact]
    public async Task Lo_schema_si_crea_su_un_database_vuoto_e_ogni_vista_si_legge()
    {
        // The environment variable overrides the local default; the GUID name gives each run its
        // own database.
        var builder = new NpgsqlConnectionStringBuilder(
            Environment.GetEnvironmentVariable("ConnectionStrings__CentroServizi")
            ?? "Host=localhost;Username=postgres;Password=postgres")
        {
            Database = "schema_" + Guid.NewGuid().ToString("N")
        };
        var options = new DbContextOptionsBuilder<CentroServiziDbContext>()
            .UseNpgsql(builder.ConnectionString, o => o.UseNodaTime())
            .Options;
        await using var db = new CentroServiziDbContext(options);
        try
        {
            await db.CreaSchemaAsync();

            var viste = db.Model.GetEntityTypes().Where(t => t.GetViewName() is not null).ToList();
            Assert.NotEmpty(viste);
            // Entity types are known only at run time, so the parameterless Set<T>() and
            // ToListAsync are bound by reflection.
            var set = typeof(DbContext).GetMethod(nameof(DbContext.Set), Type.EmptyTypes)!;
            var toList = typeof(EntityFrameworkQueryableExtensions).GetMethod(nameof(EntityFrameworkQueryableExtensions.ToListAsync))!;
            foreach (var vista in viste)
            {
                var query = set.MakeGenericMethod(vista.ClrType).Invoke(db, null);
                // Awaiting the task runs the query against the view.
                await (Task)toList.MakeGenericMethod(vista.ClrType).Invoke(null, new[] { query, CancellationToken.None })!;
            }
        }
        finally
        {
            // Drops the test database even when creation or a query fails.
            await db.Database.EnsureDeletedAsync();
        }
    }
}
