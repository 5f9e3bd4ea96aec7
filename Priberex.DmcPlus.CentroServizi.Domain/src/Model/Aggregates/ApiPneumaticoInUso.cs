using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

/// <summary>
/// ApiPneumaticoInUso
/// </summary>
public record ApiPneumaticoInUso(MarcaPneumatico Marca, Maybe<string> Modello, CategoriaPneumatico Categoria, Maybe<string> Cai, MisuraPneumatico Misura, Maybe<string> Dot, Maybe<PosizionePneumatico> Posizione, Maybe<UsuraPneumatico> Usura);
