/*
 * Declares creation of a LavoroAddizionale for a ProblemaRilevato and a CategoriaLavoro, with a
 * description. The comment, unit price, quantity, Addetto and Ponte are optional Maybe values.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories
{
    public interface ILavoroAddizionaleFactory
    {
        LavoroAddizionale Crea(
            ProblemaRilevato problemaRilevato,
            CategoriaLavoro categoriaLavoro,
            string descrizione,
            Maybe<Note> commento,
            Maybe<Importo> prezzoUnitario,
            Maybe<Quantita> quantita,
            Maybe<Addetto> addetto,
            Maybe<Ponte> ponte);
    }
}
