/*
 * Flat query record of a centro with its identity and four text fields, each starting as an empty
 * string so an unset property is never null.
 */
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class CentroView
{
    public Identity Id { get; init; } = Identity.Empty;
    public string Codice { get; init; } = string.Empty;
    public string Nome { get; init; } = string.Empty;
    public string Recapito { get; init; } = string.Empty;
    public string Proprieta { get; init; } = string.Empty;
}
