/*
 * Decimal quantity with subtraction that clamps at zero, plus factories that treat a null input
 * either as absent or as zero.
 */
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class Quantita : ValorePositivo<decimal>
{
    public static Quantita Zero => new(0M);

    [Obsolete]
    public Quantita() : base(0.0M)
    {
    }

    private Quantita(decimal valore) : base(valore)
    {
    }

    public static Quantita From(decimal valore)
    {
        return new Quantita(valore);
    }

    /// <summary>
    /// Null becomes Nothing rather than zero. FromNullable, below, maps null to Zero instead.
    /// </summary>
    public static Maybe<Quantita> From(decimal? valore)
    {
        return valore.HasValue
            ? new Quantita(valore.Value).ToMaybe()
            : new Nothing<Quantita>();
    }

    public static Quantita FromNullable(decimal? valore)
    {
        return valore.HasValue
            ? new Quantita(valore.Value)
            : Zero;
    }

    /// <summary>
    /// Clamps at zero: 3 minus 5 gives 0, while 5 minus 3 gives 2.
    /// </summary>
    public Quantita Sottrai(Quantita quantita)
    {
        decimal differenza = Value - quantita.Value;
        differenza = differenza < 0 ? 0 : differenza;

        return new Quantita(differenza);
    }

    /// <summary>
    /// There is no upper clamp, and decimal addition beyond the type's range throws
    /// OverflowException.
    /// </summary>
    public Quantita Aggiungi(Quantita quantita)
    {
        return new Quantita(Value + quantita.Value);
    }

    public override string ToString()
    {
        return Value.ToString();
    }
}
