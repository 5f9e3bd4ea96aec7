/*
 * Keeps, for one Centro, an immutable list of entries built from ModelloServizio instances. The
 * list can be replaced whole, or grown one model at a time with a duplicate check on
 * IdModelloServizio.
 */
using System.Collections.Immutable;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

public class TemplateModelliServizi : RaiseEventsAuditedAggregateRoot
{
    public Identity IdCentro { get; private set; }

    public ImmutableList<ModelloServizioTemplateModelliServizi> Modelli { get; private set; } = ImmutableList<ModelloServizioTemplateModelliServizi>.Empty;

    #region Constructors
    private TemplateModelliServizi(Identity id, Identity idCentro) : base(id)
    {
        IdCentro = idCentro;
    }

    internal TemplateModelliServizi(Identity id, Centro centro) : this(id, centro.Id)
    {
    }
    #endregion

    public void ImpostaTemplateModelliServizi(IEnumerable<ModelloServizioTemplateModelliServizi> modelli)
    {
        Modelli = modelli.ToImmutableList();
    }

    public void AggiungiModelloServizioSeNonPresente(ModelloServizio modelloServizio)
    {
        // Matches on the model's Id, so adding the same model twice leaves the list unchanged, and
        // an existing entry is not refreshed.
        if (Modelli.Any(x => x.IdModelloServizio == modelloServizio.Id))
        {
            return;
        }

        var modello = ModelloServizioTemplateModelliServizi.FromModello(modelloServizio);
        // Add returns a new list, so the property must be reassigned.
        Modelli = Modelli.Add(modello);
    }
}
