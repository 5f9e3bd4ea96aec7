namespace Priberex.DmcPlus.Infrastructure.Services;

/// <summary>
/// Serialises values to JSON in the same form the jsonb columns store them.
/// </summary>
public interface IJsonSerializerService
{
    string Serialize<TValue>(TValue value);
}
