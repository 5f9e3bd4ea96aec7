using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

/// <summary>
/// Schema of the centre services database: the tables come from the model, the views that the view
/// configurations map from Sql/Views.sql, shipped in this assembly.
/// </summary>
public static class CentroServiziSchema
{
    private const string VISTE = "Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Sql.Views.sql";

    /// <summary>
    /// Creates the database and its tables when they are missing, then (again) every view. The name
    /// searches use unaccent, so the extension is created too.
    /// </summary>
    public static async Task CreaSchemaAsync(this CentroServiziDbContext db)
    {
        await db.Database.EnsureCreatedAsync();

        await using var stream = typeof(CentroServiziSchema).Assembly.GetManifestResourceStream(VISTE)!;
        using var reader = new StreamReader(stream);
        var viste = await reader.ReadToEndAsync();

        // Run through the connection, not ExecuteSqlRaw, so the braces of the jsonb literals are
        // not taken for format items.
        await db.Database.OpenConnectionAsync();
        try
        {
            await using var command = db.Database.GetDbConnection().CreateCommand();
            command.CommandText = "CREATE EXTENSION IF NOT EXISTS unaccent;\n" + viste;
            await command.ExecuteNonQueryAsync();
        }
        finally
        {
            await db.Database.CloseConnectionAsync();
        }
    }
}
