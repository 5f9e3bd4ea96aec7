/*
 * Whole-number quantity built from int, with subtraction that clamps at zero and a factory that
 * returns a Maybe for nullable input.
 */
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class QuantitaIntera : ValorePositivo<int>
{
    public static QuantitaIntera Zero => new(0);

    [Obsolete]
    public QuantitaIntera() : base(0)
    {
    }

    private QuantitaIntera(int valore) : base(valore)
    {
    }

    public static QuantitaIntera From(int valore)
    {
        return new QuantitaIntera(valore);
    }

    public static Maybe<QuantitaIntera> From(int? valore)
    {
        return valore.HasValue
            ? new QuantitaIntera(valore.Value).ToMaybe()
            : new Nothing<QuantitaIntera>();
    }

    /// <summary>
    /// Saturates at zero: 2 minus 7 gives 0 instead of -7.
    /// </summary>
    public QuantitaIntera Sottrai(QuantitaIntera quantita)
    {
        int differenza = Value - quantita.Value;
        differenza = differenza < 0 ? 0 : differenza;

        return new QuantitaIntera(differenza);
    }

    /// <summary>
    /// Unless the project enables checked arithmetic, a sum past int.MaxValue wraps to a negative
    /// number instead of throwing.
    /// </summary>
    public QuantitaIntera Aggiungi(QuantitaIntera quantita)
    {
        return new QuantitaIntera(Value + quantita.Value);
    }

    public override string ToString()
    {
        return Value.ToString();
    }
}
