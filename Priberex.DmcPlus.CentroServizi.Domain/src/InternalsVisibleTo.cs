using System.Runtime.CompilerServices;

// The factories, domain services and validators are internal: the composition root of the
// application services registers them.
[assembly: InternalsVisibleTo("Priberex.DmcPlus.Application.Services")]
