/*
 * A sealed audited aggregate holding a code, a description and an ordering value, created only
 * from within its assembly.
 */
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

public sealed class TipoAlimentazione : AuditedAggregateRoot
{
     public string Codice { get; private set; }

    public string Descrizione { get; private set; }

    
    /// <summary>
    /// Display text comes from Descrizione, not from Codice.
    /// </summary>
    public override string ToString() => Descrizione;

    /// <summary>
    /// The sole constructor always overwrites the default of 1.
    /// </summary>
    public int Ordine { get; private set; } = 1;

    #region Constructors
    internal TipoAlimentazione(Identity id, string codice, string descrizione, int ordine) : base(id)
    {
        Codice = codice;
        Descrizione = descrizione;
        Ordine = ordine;
    }
    #endregion
}
