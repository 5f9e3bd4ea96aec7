/*
 * Read model of an additional job on a work sheet, with the assigned worker and lift, category,
 * quantity, prices and execution details.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class LavoroAddizionaleView
{
    public Identity Id { get; init; }

    public Identity SchedaDiLavoroId { get; init; }

    /// <summary>
    /// The optional identifier is paired with a display name that defaults to an empty string, so
    /// an unassigned job shows an empty name rather than null.
    /// </summary>
    public Maybe<Identity> IdAddettoAssegnato { get; init; } = new Nothing<Identity>();

    public string AddettoAssegnato { get; init; } = string.Empty;

    public Maybe<Identity> IdPonteAssegnato { get; init; } = new Nothing<Identity>();

    public string PonteAssegnato { get; init; } = string.Empty;

    public Maybe<Note> Commento { get; init; } = new Nothing<Note>();

    public string Descrizione { get; init; } = string.Empty;

    public CategoriaLavoro Categoria { get; init; }

    public Maybe<Quantita> Quantita { get; init; } = new Nothing<Quantita>();

    public decimal? PrezzoUnitario { get; init; }

    /// <summary>
    /// Stored as given, not computed here from the quantity and unit price; either price can be
    /// null.
    /// </summary>
    public decimal? PrezzoComplessivo { get; init; }
    
    public bool Eseguito { get; init; }

    /// <summary>
    /// Nullable and set independently of Eseguito; nothing here ties the two together.
    /// </summary>
    public NodaTime.LocalDateTime? DataEsecuzione { get; init; }

    public string AddettoEsecuzione { get; init; } = string.Empty;

    public Maybe<ModificaCambioLavoro> CambioLavoro { get; init; } = new Nothing<ModificaCambioLavoro>();
}
