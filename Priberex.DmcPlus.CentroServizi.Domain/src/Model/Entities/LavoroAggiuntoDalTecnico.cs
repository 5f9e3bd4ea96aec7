/*
 * A LavoroBase subtype that adds no state of its own. It only exposes the base constructors, one
 * without and one with an assigned Addetto and Ponte. The internal overload is the one the domain
 * layer calls.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Entities
{
    public class LavoroAggiuntoDalTecnico : LavoroBase
    {
        protected LavoroAggiuntoDalTecnico(Identity id,
            CategoriaLavoro categoria,
            string descrizione,
            Maybe<Importo> prezzoUnitario,
            Maybe<Quantita> quantita,
            Maybe<Note> commento)
            : base(id, categoria, descrizione, prezzoUnitario, quantita, commento)
        {
        }

        protected LavoroAggiuntoDalTecnico(Identity id,
            CategoriaLavoro categoria,
            string descrizione,
            Maybe<Importo> prezzoUnitario,
            Maybe<Quantita> quantita,
            Maybe<Note> commento,
            Maybe<Addetto> addetto,
            Maybe<Ponte> ponte)
            : base(id, categoria, descrizione, prezzoUnitario, quantita, commento, addetto, ponte)
        {
        }

        /// <summary>
        /// Takes commento before price and quantity and forwards them in the order the protected
        /// overload expects. It keeps addetto and ponte so that the base stores their identities.
        /// </summary>
        internal LavoroAggiuntoDalTecnico(Identity id,
            CategoriaLavoro categoria,
            string descrizione,
            Maybe<Note> commento,
            Maybe<Importo> prezzoUnitario,
            Maybe<Quantita> quantita,
            Maybe<Addetto> addetto,
            Maybe<Ponte> ponte)
            : this(id, categoria, descrizione, prezzoUnitario, quantita, commento, addetto, ponte)
        {
        }
    }
}
