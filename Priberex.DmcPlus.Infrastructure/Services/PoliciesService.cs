using Microsoft.EntityFrameworkCore;
using Polly;

namespace Priberex.DmcPlus.Infrastructure.Services;

public class PoliciesService : IPoliciesService
{
    private const int NumeroTentativi = 3;

    /// <summary>
    /// Only DbUpdateConcurrencyException is retried, up to three more times with a short growing
    /// pause; after that, and on any other exception, the exception reaches the caller.
    /// </summary>
    public IAsyncPolicy RetryPolicyConcorrenza { get; } = Policy
        .Handle<DbUpdateConcurrencyException>()
        .WaitAndRetryAsync(NumeroTentativi, tentativo => TimeSpan.FromMilliseconds(100 * tentativo));
}
