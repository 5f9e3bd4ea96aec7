using Npgsql;
using Xunit;

namespace Priberex.DmcPlus.Tests;

public class DatabaseTests
{
    [Fact]
    public async Task Il_server_PostgreSQL_risponde()
    {
        var builder = new NpgsqlConnectionStringBuilder(
            Environment.GetEnvironmentVariable("ConnectionStrings__CentroServizi")
            ?? "Host=localhost;Username=postgres;Password=postgres") { Database = "postgres" };
        await using var connection = new NpgsqlConnection(builder.ConnectionString);
        await connection.OpenAsync();
        await using var command = new NpgsqlCommand("select 1", connection);
        Assert.Equal(1, await command.ExecuteScalarAsync());
    }
}
