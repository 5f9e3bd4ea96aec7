/*
 * Creation is asynchronous, and TryCrea returns a Maybe that can be empty instead of a MasterCheck
 * for the given SchedaDiLavoro.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

public interface IMasterCheckFactory
{
    Task<Maybe<MasterCheck>> TryCrea(SchedaDiLavoro schedaDiLavoro);
}
