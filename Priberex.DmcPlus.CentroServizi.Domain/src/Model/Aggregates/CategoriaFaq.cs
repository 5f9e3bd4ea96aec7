/*
 * Holds an FAQ category's name with its background and text colours, which default to white and
 * black. The internal constructor sets all three, and ModificaDati replaces all three together
 * without raising any event.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

public class CategoriaFaq : RaiseEventsAuditedAggregateRoot {
    public string Nome { get; private set; } = string.Empty;
    public ColoreEsadecimale ColoreSfondo { get; private set; } = ColoreEsadecimale.Bianco;
    public ColoreEsadecimale ColoreTesto { get; private set; } = ColoreEsadecimale.Nero;

    /// <summary>
    /// Leaves both colours at their defaults; the internal constructor chains here and then
    /// overwrites them.
    /// </summary>
    private CategoriaFaq(Identity id, string nome) : base(id) {
        Nome = nome;
    }

    internal CategoriaFaq(Identity id,
        string nome,
        ColoreEsadecimale coloreSfondo,
        ColoreEsadecimale coloreTesto) : this(id, nome) {
        ColoreSfondo = coloreSfondo;
        ColoreTesto = coloreTesto;
    }

    public void ModificaDati(string nome, ColoreEsadecimale coloreSfondo, ColoreEsadecimale coloreTesto) {
        Nome = nome;
        ColoreSfondo = coloreSfondo;
        ColoreTesto = coloreTesto;
    }
}
