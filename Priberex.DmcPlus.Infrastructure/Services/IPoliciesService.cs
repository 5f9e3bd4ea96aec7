using Polly;

namespace Priberex.DmcPlus.Infrastructure.Services;

/// <summary>
/// Shared resilience policies.
/// </summary>
public interface IPoliciesService
{
    /// <summary>
    /// Runs the delegate again when saving meets an optimistic-concurrency conflict; the delegate
    /// reloads what it changes.
    /// </summary>
    IAsyncPolicy RetryPolicyConcorrenza { get; }
}
