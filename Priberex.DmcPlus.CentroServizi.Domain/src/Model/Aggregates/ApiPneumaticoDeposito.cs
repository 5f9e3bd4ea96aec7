/*
 * Positional record of tyre data, so instances compare by value and are changed only through
 * with-expressions.
 */
namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

using Priberex.DddInfrastructure.Core;
using ValueObjects;

/// <summary>
/// Marca, Categoria and Misura are required; every other field is Maybe-typed.
/// </summary>
public record ApiPneumaticoDeposito(MarcaPneumatico Marca, Maybe<string> Modello, CategoriaPneumatico Categoria, Maybe<string> Cai, MisuraPneumatico Misura, Maybe<string> Dot, Maybe<PosizionePneumatico> Posizione, Maybe<UsuraPneumatico> Usura, Maybe<DestinazionePneumaticoSmontato> Destinazione, Maybe<TipoCerchioPneumatico> TipoCerchio, Maybe<string> Ubicazione);
