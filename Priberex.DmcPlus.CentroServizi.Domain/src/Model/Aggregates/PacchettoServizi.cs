/*
 * Groups services by their Identity under a code, name, description and optional centre. The
 * constructor that takes a Centro chains through the private constructor, which wraps the centre
 * id as a Maybe. The constructor without a centre calls base directly, so IdCentro keeps its
 * Nothing default. Servizi starts as an empty immutable list.
 */
using System.Collections.Immutable;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

public class PacchettoServizi : RaiseEventsAuditedAggregateRoot
{
    public CodicePacchettoServizi Codice { get; private set; }
    public string Nome { get; private set; }
    public string Descrizione { get; private set; }
    public Maybe<Identity> IdCentro { get; private set; } = new Nothing<Identity>();
    public ImmutableList<Identity> Servizi { get; private set; } = ImmutableList<Identity>.Empty;

    private PacchettoServizi(Identity id, Identity idCentro, CodicePacchettoServizi codice, string nome,
        string descrizione) : base(id)
    {
        IdCentro = idCentro.ToMaybe();
        Codice = codice;
        Nome = nome;
        Descrizione = descrizione;
    }
    
    internal PacchettoServizi(Identity id, Centro centro, CodicePacchettoServizi codice, string nome,
        string descrizione) : this(id, centro.Id, codice, nome, descrizione)
    {
    }

    /// <summary>
    /// Skips the private constructor, so IdCentro stays Nothing.
    /// </summary>
    internal PacchettoServizi(Identity id, CodicePacchettoServizi codice, string nome,
        string descrizione) : base(id)
    {
        Codice = codice;
        Nome = nome;
        Descrizione = descrizione;
    }
}
