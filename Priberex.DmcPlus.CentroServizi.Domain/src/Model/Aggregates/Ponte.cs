/*
 * Represents a named Ponte tied to one centre by its Identity. Its Stato starts Attivo, and
 * ModificaDati replaces the name and state together.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

public class Ponte : RaiseEventsAuditedAggregateRoot
{
    public Identity IdCentro { get; private set; }
    public string Nome { get; private set; }
    public StatoPonte Stato { get; private set; } = StatoPonte.Attivo;

    private Ponte(Identity id, Identity idCentro, string nome) : base(id)
    {
        IdCentro = idCentro;
        Nome = nome;
    }

    /// <summary>
    /// Keeps only the centre's Id, not the Centro itself.
    /// </summary>
    internal Ponte(Identity id, Centro centro, string nome) : this(id, centro.Id, nome)
    {
    }
    
    public void ModificaDati(string nome, StatoPonte stato)
    {
        Nome = nome;
        Stato = stato;
    }
}
