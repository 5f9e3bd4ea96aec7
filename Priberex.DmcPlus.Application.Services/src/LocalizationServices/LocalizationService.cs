/*
 * Resolves localized strings by key from every .resources file embedded in the executing assembly.
 * When none of them has a non-blank value, the key itself is returned.
 */
using System.Reflection;
using System.Resources;

namespace Priberex.DmcPlus.Application.Services.LocalizationServices;
public class LocalizationService : ILocalizationService
{
    /// <summary>
    /// Filled once in the constructor, in manifest order. Lookups stop at the first manager that
    /// returns text, so this order decides which resource wins when keys are duplicated.
    /// </summary>
    private List<ResourceManager> resourcesManagers = new List<ResourceManager>();

    public LocalizationService()
    {
        var assembly = Assembly.GetExecutingAssembly();

        foreach (var res in assembly.GetManifestResourceNames().ToList())
        {
            if (res.ToLowerInvariant().EndsWith(".resources"))
            {
                // ResourceManager takes the base name without the .resources suffix, so
                // "Ns.Messaggi.resources" becomes "Ns.Messaggi".
                resourcesManagers.Add(new ResourceManager(res.Replace(".resources", ""), assembly));
            }
        }
    }

    public string GetString(string key)
    {
        var result = string.Empty;

        foreach (var resourcemanager in resourcesManagers)
        {
            result = resourcemanager.GetString(key);

            if (!string.IsNullOrWhiteSpace(result))
            {
                break;
            }
        }

        if (string.IsNullOrWhiteSpace(result))
            result = key;

        return result;
    }

    /// <summary>
    /// Only the first non-blank match is formatted with args. A missing key is returned
    /// unformatted.
    /// </summary>
    public string GetFormattedString(string key, params object[] args)
    {
        var result = string.Empty;

        foreach (var resourcemanager in resourcesManagers)
        {
            result = resourcemanager.GetString(key);

            if (!string.IsNullOrWhiteSpace(result))
            {
                result = string.Format(result, args);
                break;
            }
        }

        if (string.IsNullOrWhiteSpace(result))
            result = key;

        return result;
    }

    /// <summary>
    /// Lowercases the key and removes spaces, so "Nome Cliente" gives "nomecliente".
    /// </summary>
    public string GetSafeKey(string key)
    {
        return key.ToLowerInvariant().Replace(" ", string.Empty);
    }
}
