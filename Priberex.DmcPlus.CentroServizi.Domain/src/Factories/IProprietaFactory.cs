/*
 * Declares creation of a Proprieta from a code, a RagioneSociale and a PartitaIva, each passed as
 * a value object.
 */
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

public interface IProprietaFactory
{
    Proprieta Crea(CodiceProprieta codiceProprieta, RagioneSociale ragioneSociale, PartitaIva partitaIva);
}
