/*
 * Immutable positional record carrying a Guid id, a name and two color strings.
 */
using System;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

/// <summary>
/// Equality compares all four values, not reference identity.
/// </summary>
public record ListaCategorieFaqViewModel(Guid Id, string Nome, string ColoreSfondo, string ColoreTesto);
