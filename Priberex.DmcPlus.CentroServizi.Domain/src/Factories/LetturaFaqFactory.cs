/*
 * Records that a centre has read a FAQ, giving the reading a fresh identity.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

internal class LetturaFaqFactory : ILetturaFaqFactory
{
    public LetturaFaq Crea(Centro centro, Faq faq) => new(Identity.NewIdentity(), centro, faq);
}
