/*
 * Read model of a FAQ entry: text, publication window, links, categories and the centres it is
 * visible to. Every reference-typed member starts at an empty or neutral value, so a partially
 * filled view has no null collections.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using System.Collections.Immutable;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class FaqView
{
    public FaqView()
    {
    }

    public Identity Id { get; init; } = Identity.Empty;

    public string Titolo { get; init; } = string.Empty;

    public string Testo { get; init; } = string.Empty;

    public NodaTime.LocalDate Data { get; init; }

    /// <summary>
    /// Both ends of the publication window are nullable and can be missing independently.
    /// </summary>
    public NodaTime.LocalDateTime? DataInizioPubblicazione { get; init; }

    public NodaTime.LocalDateTime? DataFinePubblicazione { get; init; }

    public bool ContieneVideo { get; init; }

    public ImmutableList<Link> Links { get; init; } = ImmutableList<Link>.Empty;

    public ImmutableList<ListaCategorieFaqViewModel> Categorie { get; init; } = ImmutableList<ListaCategorieFaqViewModel>.Empty;

    /// <summary>
    /// Empty array by default, so it is never null.
    /// </summary>
    public Guid[] IdsCentriLettura { get; init; } = [];
}
