/*
 * Read-only query shape for an FAQ category: an identity, a name and two colour strings, each
 * starting empty.
 */
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class CategoriaFaqView
{
    public Identity Id { get; init; } = Identity.Empty;
    public string Nome { get; init; } = string.Empty;
    public string ColoreSfondo { get; init; } = string.Empty;
    public string ColoreTesto { get; init; } = string.Empty;
}
