/*
 * Abstract base for a tyre entity that holds brand, model, category, Cai, size and DOT, with
 * setters open only to subclasses. The brand is stored as both its identity and its name. Modifica
 * copies both from one MarcaPneumatico so they stay in step. Modifica is protected, so subclasses
 * decide when edits are exposed. It leaves Cai unchanged.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Entities
{
    public abstract class PneumaticoBase : Entity
    {
        public Identity IdMarca { get; protected set; }

        public string NomeMarca { get; protected set; }

        public Maybe<string> Modello { get; protected set; } = new Nothing<string>();

        public CategoriaPneumatico Categoria { get; protected set; } = CategoriaPneumatico.NonImpostata;

        public Maybe<string> Cai { get; protected set; } = new Nothing<string>();

        public MisuraPneumatico Misura { get; protected set; }

        public Maybe<string> Dot { get; protected set; } = new Nothing<string>();

        /// <summary>
        /// Adds a space and the model only when one is present. With NomeMarca "Alfa" and Modello
        /// "Beta" the result is "Alfa Beta " followed by Misura's text. Without a model it is "Alfa
        /// " followed by Misura.
        /// </summary>
        public override string ToString() => $"{NomeMarca}{Modello.Match(m => $" {m}", string.Empty)} {Misura}";

        protected PneumaticoBase(Identity id,
            Identity idMarca,
            string nomeMarca,
            Maybe<string> modello,
            CategoriaPneumatico categoria,
            Maybe<string> cai,
            MisuraPneumatico misura,
            Maybe<string> dot)
            : base(id)
        {
            this.IdMarca = idMarca;
            this.NomeMarca = nomeMarca;
            this.Modello = modello;
            this.Categoria = categoria;
            this.Cai = cai;
            this.Misura = misura;
            this.Dot = dot;
        }

        /// <summary>
        /// Takes the whole MarcaPneumatico so that brand Id and Nome are never set from different
        /// brands.
        /// </summary>
        protected void Modifica(MarcaPneumatico marca,
            Maybe<string> modello,
            CategoriaPneumatico categoria,
            MisuraPneumatico misura,
            Maybe<string> dot)
        {
            this.IdMarca = marca.Id;
            this.NomeMarca = marca.Nome;
            this.Modello = modello;
            this.Categoria = categoria;
            this.Misura = misura;
            this.Dot = dot;
        }
    }
}
