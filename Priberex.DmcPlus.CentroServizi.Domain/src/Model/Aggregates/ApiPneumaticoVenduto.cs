/*
 * Positional record holding tyre data with value equality.
 */
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates
{
    using ValueObjects;

    /// <summary>
    /// Montato is a plain bool, unlike the Maybe-typed fields.
    /// </summary>
    public record ApiPneumaticoVenduto(MarcaPneumatico Marca, Maybe<string> Modello, CategoriaPneumatico Categoria, Maybe<string> Cai, MisuraPneumatico Misura, Maybe<string> Dot, bool Montato);
}
