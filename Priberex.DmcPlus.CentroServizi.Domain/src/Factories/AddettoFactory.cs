/*
 * Creates a staff member of a centre with a fresh identity, passing the centre, first name,
 * surname and role unchanged.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

internal class AddettoFactory : IAddettoFactory
{
    public Addetto Crea(Centro centro, string nome, string cognome, RuoloAddetto ruolo) =>
        new(Identity.NewIdentity(), centro, nome, cognome, ruolo);
}
