/*
 * Looks up strings by key, with optional argument formatting.
 */
namespace Priberex.DmcPlus.Application.Services.LocalizationServices;

public interface ILocalizationService
{
    string GetString(string key);
    
    /// <summary>
    /// Because args is a params array, callers may pass any number of values, including none.
    /// </summary>
    string GetFormattedString(string key, params object[] args);
    
    string GetSafeKey(string key);
}
