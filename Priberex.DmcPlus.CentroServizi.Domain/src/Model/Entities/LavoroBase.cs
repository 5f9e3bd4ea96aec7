/*
 * Holds the state shared by every job line: category, description, optional price, quantity and
 * comment, the identities of the assigned Addetto and Ponte, and the execution flag with its
 * signature. Setters are private, so after construction only the internal Modifica methods change
 * state. Assigned Addetto and Ponte are kept as identities by mapping a present value to its Id
 * and an absent one to Nothing. ModificaEseguito and ModificaEsecutore together keep
 * FirmaEsecuzione present exactly when Eseguito is true.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Entities
{
    public class LavoroBase : Entity
    {
        public CategoriaLavoro Categoria { get; private set; }

        public string Descrizione { get; private set; }

        public bool Eseguito { get; private set; }

        public Maybe<Identity> IdAddettoAssegnato { get; private set; } = new Nothing<Identity>();

        public Maybe<Identity> IdPonteAssegnato { get; private set; } = new Nothing<Identity>();

        public Maybe<Note> Commento { get; private set; } = new Nothing<Note>();

        public Maybe<Identity> IdModelloLavoro { get; private set; } = new Nothing<Identity>();

        public Maybe<Importo> PrezzoUnitario { get; private set; } = new Nothing<Importo>();

        public Maybe<Quantita> Quantita { get; private set; } = new Nothing<Quantita>();

        public Maybe<FirmaAddetto> FirmaEsecuzione { get; private set; } = new Nothing<FirmaAddetto>();

        public Maybe<ModificaCambioLavoro> CambioLavoro { get; private set; } = new Nothing<ModificaCambioLavoro>();

        /// <summary>
        /// Leaves the assignment, signature and job-change properties at their Nothing defaults and
        /// Eseguito false.
        /// </summary>
        protected LavoroBase(Identity id,
            CategoriaLavoro categoria,
            string descrizione,
            Maybe<Importo> prezzoUnitario,
            Maybe<Quantita> quantita,
            Maybe<Note> commento) : base(id)
        {
            this.Categoria = categoria;
            this.Descrizione = descrizione;
            this.PrezzoUnitario = prezzoUnitario;
            this.Quantita = quantita;
            this.Commento = commento;
        }

        protected LavoroBase(Identity id,
            CategoriaLavoro categoria,
            string descrizione,
            Maybe<Importo> prezzoUnitario,
            Maybe<Quantita> quantita,
            Maybe<Note> commento,
            Maybe<Addetto> addetto,
            Maybe<Ponte> ponte)
            : this(id, categoria, descrizione, prezzoUnitario, quantita, commento)
        {
            // An Addetto whose Id is X gives IdAddettoAssegnato = X. Nothing gives Nothing, the
            // same as the default.
            this.IdAddettoAssegnato = addetto.Match(x => x.Id.ToMaybe(), new Nothing<Identity>());
            this.IdPonteAssegnato = ponte.Match(x => x.Id.ToMaybe(), new Nothing<Identity>());
        }

        /// <summary>
        /// Replaces every editable field wholesale, so passing Nothing clears the current value
        /// instead of keeping it. Categoria, Eseguito and the signature are not touched here.
        /// </summary>
        internal void Modifica(
            string descrizione,
            Maybe<Note> commento,
            Maybe<Importo> prezzoUnitario,
            Maybe<Quantita> quantita,
            Maybe<Addetto> addetto,
            Maybe<Ponte> ponte,
            Maybe<ModificaCambioLavoro> cambioLavoro)
        {
            this.Descrizione = descrizione;
            this.Commento = commento;
            this.PrezzoUnitario = prezzoUnitario;
            this.Quantita = quantita;
            this.IdAddettoAssegnato = addetto.Match(x => x.Id.ToMaybe(), new Nothing<Identity>());
            this.IdPonteAssegnato = ponte.Match(x => x.Id.ToMaybe(), new Nothing<Identity>());
            this.CambioLavoro = cambioLavoro;
        }

        /// <summary>
        /// When eseguito is true, the job is signed by addetto and any earlier signature is
        /// replaced. When it is false, addetto is not used.
        /// </summary>
        internal void ModificaEseguito(bool eseguito, Addetto addetto)
        {
            this.Eseguito = eseguito;

            if (this.Eseguito)
            {
                this.FirmaEsecuzione = FirmaAddetto.Firma(addetto).ToMaybe();
            }
            else
            {
                // The signer becomes the assigned Addetto before the signature is cleared, so
                // un-executing a job keeps who did it. If there is no signature, the current
                // assignment stays as it is.
                this.FirmaEsecuzione.IfHasValueDo(f => this.IdAddettoAssegnato = f.IdAddetto.ToMaybe());
                this.FirmaEsecuzione = new Nothing<FirmaAddetto>();
            }
        }

        /// <summary>
        /// Changes the signer of a job that is already signed. On an unsigned job it does nothing,
        /// so it cannot mark a job as executed.
        /// </summary>
        internal void ModificaEsecutore(Addetto addetto)
        {
            this.FirmaEsecuzione.IfHasValueDo(f => this.FirmaEsecuzione = f.NuovoEsecutore(addetto).ToMaybe());
        }
    }
}
