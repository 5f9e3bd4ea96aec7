/*
 * Read model of a job listed with its work sheet, carrying customer and internal notes,
 * assignment, prices, return date and time, vehicle description and ERP line data. Optional values
 * default to an empty Nothing value and most strings default to empty, so consumers can render a
 * partly filled row without null checks.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class LavoroSchedaDiLavoroView
{
    public Identity Id { get; init; } = Identity.Empty;
    
    /// <summary>
    /// TipoLavoro and TipoCliente are plain strings here, not the enum types used by other views.
    /// </summary>
    public string TipoLavoro { get; init; } = string.Empty;
    
    public string TipoCliente{ get; init; } = string.Empty;
    
    public Identity IdSchedaDiLavoro { get; init; } = Identity.Empty;
    
    /// <summary>
    /// Customer-facing and internal notes are kept as separate optional values.
    /// </summary>
    public Maybe<Note> NoteCliente { get; init; } = new Nothing<Note>();
    
    public Maybe<Note> NoteInterne { get; init; } = new Nothing<Note>();

    /// <summary>
    /// Identificativo dell'addetto che dovrà eseguire il lavoro.
    /// </summary>
    public Maybe<Identity> IdAddettoAssegnato { get; init; } = new Nothing<Identity>();
    
    /// <summary>
    /// Nome dell'addetto che dovrà eseguire il lavoro.
    /// </summary>
    public string AddettoAssegnato { get; init; } = string.Empty;

    /// <summary>
    /// Identificativo del ponte che dovrà essere usato per ripararlo.
    /// </summary>
    public Maybe<Identity> IdPonteAssegnato { get; init; } = new Nothing<Identity>();
    
    /// <summary>
    /// Numero del ponte che dovrà essere usato per ripararlo.
    /// </summary>
    public string PonteAssegnato { get; init; } = string.Empty;
    
    /// <summary>
    /// A separate optional note, distinct from the customer and internal notes above.
    /// </summary>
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
    /// Return date and time are held as separate nullable values, so either can be present without
    /// the other.
    /// </summary>
    public NodaTime.LocalDate? DataRestituzione { get; init; }

    public NodaTime.LocalTime? OraRestituzione { get; init; }
    
    public string AddettoEsecuzione { get; init; } = string.Empty;

    /// <summary>
    /// Targa and TipoVeicolo have no initializer and stay null unless set, unlike
    /// DescrizioneVeicolo below.
    /// </summary>
    public string Targa { get; init; }
    
    public string TipoVeicolo { get; init; }

    public string DescrizioneVeicolo { get; init; } = string.Empty;

    /// <summary>
    /// The ERP line number, ERP category and article code are optional and are absent for a job
    /// with no ERP link.
    /// </summary>
    public Maybe<int> NumeroRigaErp { get; init; } = new Nothing<int>();

    public Maybe<string> CategoriaErp { get; init; } = new Nothing<string>();

    public Maybe<CodiceEsterno> CodiceArticolo { get; init; } = new Nothing<CodiceEsterno>();

    /// <summary>
    /// Nullable and set independently of Eseguito; nothing here ties the two together.
    /// </summary>
    public NodaTime.LocalDateTime? DataEsecuzione { get; init; }
}
