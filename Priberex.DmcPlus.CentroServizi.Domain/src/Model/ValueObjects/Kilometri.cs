/*
 * Measures kilometres on UnitaMisura<int> with the unit label "Km". From is the public factory,
 * and Sottrai returns a new difference that is negative when the argument is larger.
 */
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class Kilometri : UnitaMisura<int>
{
    [Obsolete]
    public Kilometri() : this(0)
    {
    }
    private Kilometri(int value) : base(value, "Km") { }

    public static Kilometri From(int kilometri) => new Kilometri(kilometri);

    public Kilometri Sottrai(Kilometri chilometriSchedaPiuVecchia) => From(
        Value - chilometriSchedaPiuVecchia.Value);
}
