/*
 * Declares one method that creates a MarcaPneumatico from its marca string.
 */
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

public interface IMarcaPneumaticoFactory
{
    MarcaPneumatico Crea(string marca);
}
