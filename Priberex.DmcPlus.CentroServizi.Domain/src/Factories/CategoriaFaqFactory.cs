/*
 * Creates a FAQ category with a fresh identity, a name and two hexadecimal colours, the background
 * first and then the text.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

internal class CategoriaFaqFactory : ICategoriaFaqFactory
{
    public CategoriaFaq Crea(string nome, ColoreEsadecimale coloreSfondo, ColoreEsadecimale coloreTesto) =>
        new(Identity.NewIdentity(), nome, coloreSfondo, coloreTesto);
}
