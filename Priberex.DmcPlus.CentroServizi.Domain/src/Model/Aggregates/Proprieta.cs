/*
 * Holds a Proprieta record: a CodiceProprieta, a RagioneSociale and a PartitaIva, all set at
 * construction. ModificaDati replaces all three at once, and ToString joins the code and the
 * RagioneSociale.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

public class Proprieta : RaiseEventsAuditedAggregateRoot
{
    public CodiceProprieta CodiceProprieta { get; private set; }
    public RagioneSociale RagioneSociale { get; private set; }
    public PartitaIva PartitaIva { get; private set; }

    internal Proprieta(Identity id, CodiceProprieta codiceProprieta, RagioneSociale ragioneSociale,
        PartitaIva partitaIva) :
        base(id)
    {
        CodiceProprieta = codiceProprieta;
        RagioneSociale = ragioneSociale;
        PartitaIva = partitaIva;
    }

    public override string ToString()
    {
        // For example, code "P01" and RagioneSociale "Alfa" give "P01 - Alfa". The PartitaIva is
        // left out.
        return $"{CodiceProprieta.Codice} - {RagioneSociale.Valore}";
    }

    public void ModificaDati(CodiceProprieta codice, RagioneSociale ragioneSociale, PartitaIva partitaIva)
    {
        CodiceProprieta = codice;
        RagioneSociale = ragioneSociale;
        PartitaIva = partitaIva;
    }
}
