/*
 * Represents an additional job tied to a detected problem, which it stores only as that problem's
 * identity, not as a reference. The internal constructors take the ProblemaRilevato itself and
 * read its Id. The protected ones receive the Id directly. Every path reaches LavoroBase for the
 * shared fields, with or without assigned Addetto and Ponte.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Entities
{
    public class LavoroAddizionale : LavoroBase
    {
        public Identity IdProblemaRilevato { get; private set; }

        /// <summary>
        /// Leaves the assigned Addetto and Ponte identities at Nothing, because it uses the base
        /// overload without them.
        /// </summary>
        protected LavoroAddizionale(Identity id,
            CategoriaLavoro categoria,
            string descrizione,
            Maybe<Importo> prezzoUnitario,
            Maybe<Quantita> quantita,
            Maybe<Note> commento,
            Identity idProblemaRilevato)
            : base(id, categoria, descrizione, prezzoUnitario, quantita, commento)
        {
            this.IdProblemaRilevato = idProblemaRilevato;
        }

        protected LavoroAddizionale(Identity id,
            CategoriaLavoro categoria,
            string descrizione,
            Maybe<Importo> prezzoUnitario,
            Maybe<Quantita> quantita,
            Maybe<Note> commento,
            Identity idProblemaRilevato,
            Maybe<Addetto> addetto,
            Maybe<Ponte> ponte)
            : base(id, categoria, descrizione, prezzoUnitario, quantita, commento, addetto, ponte)
        {
            this.IdProblemaRilevato = idProblemaRilevato;
        }

        /// <summary>
        /// Puts commento ahead of price and quantity, unlike the protected overload, and reads
        /// problemaRilevato.Id while building the arguments. A null problem therefore fails before
        /// any field is set.
        /// </summary>
        internal LavoroAddizionale(Identity id,
            CategoriaLavoro categoria,
            string descrizione,
            Maybe<Note> commento,
            Maybe<Importo> prezzoUnitario,
            Maybe<Quantita> quantita,
            ProblemaRilevato problemaRilevato,
            Maybe<Addetto> addetto,
            Maybe<Ponte> ponte)
            : this(id, categoria, descrizione, prezzoUnitario, quantita, commento, problemaRilevato.Id, addetto, ponte)
        {
        }

        /// <summary>
        /// Shortcut for a job given only as text. It uses category Altro, a price of Importo.Zero,
        /// a quantity of 1, an empty note and no Addetto or Ponte, and it still links the job to
        /// the problem through its Id.
        /// </summary>
        internal LavoroAddizionale(Identity id,
            string descrizione,
            ProblemaRilevato problemaRilevato)
            : this(id,
                CategoriaLavoro.Altro,
                descrizione,
                Importo.Zero.ToMaybe(),
                ValueObjects.Quantita.From(1).ToMaybe(),
                Note.Empty.ToMaybe(),
                problemaRilevato.Id,
                new Nothing<Addetto>(),
                new Nothing<Ponte>())
        {
        }
    }
}
