/*
 * Holds a master-check template: Codice, Nome, Stato, an optional IdCentro, the list of
 * ModelloControlloTemplateMasterCheck entries and the ids of associated TipoAlimentazione records.
 * Instances are created only through the internal constructors, either tied to a Centro or with no
 * centre at all. After that, only the public methods change the state, and each one replaces a
 * whole immutable list instead of editing it in place.
 */
using System.Collections.Immutable;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

// ReSharper disable TemplateIsNotCompileTimeConstantProblem

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

public class TemplateMasterCheck : RaiseEventsAuditedAggregateRoot
{
     public CodiceTemplateMasterCheck Codice { get; private set; }

    public string Nome { get; private set; }
    public bool Riservato { get; private set; }

    /// <summary>
    /// Defaults to Nothing, which the constructor taking only a code and a name keeps; the Centro
    /// constructor replaces it.
    /// </summary>
    public Maybe<Identity> IdCentro { get; private set; } = new Nothing<Identity>();

    /// <summary>
    /// A new template starts as Attivo; only Modifica changes the state.
    /// </summary>
    public StatoTemplateMasterCheck Stato { get; private set; } = StatoTemplateMasterCheck.Attivo;


    /// <summary>
    /// Starts empty, never null, and is replaced wholesale by ImpostaControlli.
    /// </summary>
    public ImmutableList<ModelloControlloTemplateMasterCheck> Controlli { get; private set; } = ImmutableList.Create<ModelloControlloTemplateMasterCheck>();

    public ImmutableList<Identity> IdsTipiAlimentazioneAssociati { get; private set; } = ImmutableList.Create<Identity>();

    #region Constructors
    private TemplateMasterCheck(Identity id, Identity idCentro, CodiceTemplateMasterCheck codice, string nome) : base(id)
    {
        IdCentro = idCentro.ToMaybe();
        Codice = codice;
        Nome = nome;
    }

    /// <summary>
    /// Delegates with centro.Id, so centro must not be null.
    /// </summary>
    internal TemplateMasterCheck(Identity id, Centro centro, CodiceTemplateMasterCheck codice, string nome) : this(id, centro.Id, codice, nome)
    {
    }

    internal TemplateMasterCheck(Identity id, CodiceTemplateMasterCheck codice, string nome) : base(id)
    {
        Codice = codice;
        Nome = nome;
    }
    #endregion

    public void ImpostaControlli(IEnumerable<ModelloControlloTemplateMasterCheck> controlli)
    {
        // Snapshots the sequence, so later changes to the caller's collection do not reach the
        // aggregate; duplicates are kept.
        Controlli = controlli.ToImmutableList();
    }

    public ImmutableList<ModelloControlloTemplateMasterCheck> ControlliDaModello()
    {
        // Keeps only controls whose IdModelloControlloMasterCheck is a Just, in their original
        // order; for example, three controls with one Nothing yield a list of two.
        return Controlli.Where(c => c.IdModelloControlloMasterCheck is Just<Identity>)
            .ToImmutableList();
    }

    /// <summary>
    /// Overwrites all four values together; IdCentro and Controlli are left untouched.
    /// </summary>
    public void Modifica(CodiceTemplateMasterCheck codice, string nome, StatoTemplateMasterCheck stato, IEnumerable<Identity> idsTipiAlimentazioneAssociati)
    {
        Codice = codice;
        Nome = nome;
        Stato = stato;
        IdsTipiAlimentazioneAssociati = idsTipiAlimentazioneAssociati.ToImmutableList();
    }
}
