/*
 * Read model of a single job on a work sheet, carrying its category, ERP link, assignment, prices,
 * quantity, execution state and any job change. Optional values default to an empty Nothing value
 * and display strings default to empty.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class LavoroView
{
    /// <summary>
    /// Id and SchedaDiLavoroId have no initializer, so they stay at their default unless set.
    /// </summary>
    public Identity Id { get; init; }

    public Identity SchedaDiLavoroId { get; init; }

    public CategoriaLavoro Categoria { get; init; }
    
    /// <summary>
    /// The ERP line number, ERP category and article code are optional and are absent for a job
    /// with no ERP link.
    /// </summary>
    public Maybe<int> NumeroRigaErp { get; init; } = new Nothing<int>();
    
    public Maybe<string> CategoriaErp { get; init; } = new Nothing<string>();
    
    public Maybe<CodiceEsterno> CodiceArticolo { get; init; } = new Nothing<CodiceEsterno>();
    
    public Maybe<Identity> IdAddettoAssegnato { get; init; } = new Nothing<Identity>();
    
    /// <summary>
    /// The display name defaults to an empty string, so an unassigned job shows an empty name
    /// rather than null.
    /// </summary>
    public string AddettoAssegnato { get; init; } = string.Empty;
    
    public Maybe<Identity> IdPonteAssegnato { get; init; } = new Nothing<Identity>();
    
    public string PonteAssegnato { get; init; } = string.Empty;
    
    public Maybe<Note> Commento { get; init; } = new Nothing<Note>();
    
    public string Descrizione { get; init; } = string.Empty;

    public decimal? PrezzoUnitario { get; init; }

    /// <summary>
    /// Stored as given, not computed here from Quantita and PrezzoUnitario; either price can be
    /// null.
    /// </summary>
    public decimal? PrezzoComplessivo { get; init; }
    
    public Maybe<Quantita> Quantita { get; init; } = new Nothing<Quantita>();
    
    public bool Eseguito { get; init; }

    public LocalDateTime? DataEsecuzione { get; init; }

    public string AddettoEsecuzione { get; init; } = string.Empty;
    
    /// <summary>
    /// Defaults to an empty Nothing value when the job has no change attached.
    /// </summary>
    public Maybe<ModificaCambioLavoro> CambioLavoro { get; init; } = new Nothing<ModificaCambioLavoro>();
}
