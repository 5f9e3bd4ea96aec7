/*
 * Creates service packages with a new identity, either global or owned by a centre; nothing is
 * checked before returning.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

internal class PacchettoServiziFactory : IPacchettoServiziFactory
{
    public PacchettoServizi CreaGlobale(CodicePacchettoServizi codice, string nome, string descrizione) =>
        new(Identity.NewIdentity(), codice, nome, descrizione);

    /// <summary>
    /// Same as CreaGlobale, but the package is bound to the given centre.
    /// </summary>
    public PacchettoServizi CreaPerCentro(Centro centro, CodicePacchettoServizi codice, string nome, string descrizione) =>
        new(Identity.NewIdentity(), centro, codice, nome, descrizione);
}
