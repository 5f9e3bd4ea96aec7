/*
 * Models a service-centre staff member as an aggregate root holding the owning centre's id, first
 * and last name, role and status. It is built only through the internal constructor that takes a
 * Centro. After creation, ModificaDati is the only way to change its data.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates
{
  public class Addetto : RaiseEventsAuditedAggregateRoot
  {
    public Identity IdCentro { get; private set; }
    public string Nome { get; private set; }
    public string Cognome { get; private set; }
    public RuoloAddetto Ruolo { get; private set; }
    /// <summary>
    /// Every new staff member starts as Attivo; only ModificaDati can change the status afterwards.
    /// </summary>
    public StatoAddetto Stato { get; private set; } = StatoAddetto.Attivo;

    private Addetto(Identity id, Identity idCentro,  string nome, string cognome, RuoloAddetto ruolo) : base(id)
    {
      IdCentro = idCentro;
      Nome = nome;
      Cognome = cognome;
      Ruolo = ruolo;
    }

    /// <summary>
    /// Keeps only the centre's Id, not the Centro object, so the aggregate refers to its centre by
    /// identity alone.
    /// </summary>
    internal Addetto(Identity id, Centro centro, string nome, string cognome, RuoloAddetto ruolo) : this(id, centro.Id, nome, cognome, ruolo)
    {
    }

    /// <summary>
    /// Overwrites all four editable fields in one call without any validation, so callers must pass
    /// the current values for fields they do not mean to change.
    /// </summary>
    public void ModificaDati(string nome, string cognome, RuoloAddetto ruolo, StatoAddetto stato)
    {
      Nome = nome;
      Cognome = cognome;
      Ruolo = ruolo;
      Stato = stato;
    }
  }
}
