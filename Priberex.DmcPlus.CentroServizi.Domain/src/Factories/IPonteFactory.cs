/*
 * Declares one method that creates a Ponte for a Centro with a name.
 */
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

public interface IPonteFactory
{
    Ponte Crea(Centro centro, string nome);
}
