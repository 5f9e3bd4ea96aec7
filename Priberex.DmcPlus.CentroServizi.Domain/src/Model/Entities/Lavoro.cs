/*
 * Represents a job line that, besides the fields kept by LavoroBase, can carry an ERP row number,
 * an ERP category, an external article code and a seasonal-change flag. The internal constructor
 * is the only one that fills the ERP fields. It chains to the protected constructor, which sets
 * the article code and the flag and passes Addetto and Ponte on to the base. The last protected
 * constructor passes only the core fields, so every extra property stays at its Nothing or false
 * default.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Entities
{
    public class Lavoro : LavoroBase
    {
        /// <summary>
        /// Starts as Nothing so that constructors which skip the ERP fields leave them absent
        /// rather than null.
        /// </summary>
        public Maybe<int> NumeroRigaErp { get; private set; } = new Nothing<int>();

        public Maybe<string> CategoriaErp { get; private set; } = new Nothing<string>();

        public Maybe<CodiceEsterno> CodiceArticolo { get; private set; } = new Nothing<CodiceEsterno>();

        public bool CambioStagionale { get; private set; }

        protected Lavoro(Identity id,
            CategoriaLavoro categoria,
            Maybe<CodiceEsterno> codiceArticolo,
            string descrizione,
            Maybe<Importo> prezzoUnitario,
            Maybe<Quantita> quantita,
            Maybe<Note> commento,
            Maybe<Addetto> addetto,
            Maybe<Ponte> ponte,
            bool cambioStagionale)
            : base(id, categoria, descrizione, prezzoUnitario, quantita, commento, addetto, ponte)
        {
            this.CodiceArticolo = codiceArticolo;
            this.CambioStagionale = cambioStagionale;
        }

        /// <summary>
        /// Takes comment, row number and price in a different order from the protected overload, so
        /// the chained call reorders them. Check each position when adding or moving a parameter.
        /// </summary>
        internal Lavoro(Identity id,
            CategoriaLavoro categoria,
            Maybe<string> categoriaErp,
            Maybe<CodiceEsterno> codiceArticolo,
            string descrizione,
            Maybe<Note> commento,
            Maybe<int> numeroRigaErp,
            Maybe<Importo> prezzoUnitario,
            Maybe<Quantita> quantita,
            Maybe<Addetto> addetto,
            Maybe<Ponte> ponte,
            bool cambioStagionale)
            : this(id, categoria, codiceArticolo, descrizione, prezzoUnitario, quantita, commento, addetto, ponte, cambioStagionale)
        {
            // Set after the chained constructor has run, so the base fields and the article code
            // are already in place here.
            this.CategoriaErp = categoriaErp;
            this.NumeroRigaErp = numeroRigaErp;
        }

        protected Lavoro(Identity id,
            CategoriaLavoro categoria,
            string descrizione,
            Maybe<Importo> prezzoUnitario,
            Maybe<Quantita> quantita,
            Maybe<Note> commento)
            : base(id, categoria, descrizione, prezzoUnitario, quantita, commento)
        {
        }
    }
}
