/*
 * Declares creation of a CategoriaFaq from a name and two ColoreEsadecimale values, coloreSfondo
 * and coloreTesto.
 */
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories
{
    public interface ICategoriaFaqFactory
    {
        CategoriaFaq Crea(string nome, ColoreEsadecimale coloreSfondo, ColoreEsadecimale coloreTesto);
    }
}
