/*
 * Two nested records of the work-order aggregate carry the data for creating or updating a tyre:
 * one for a tyre in use, which adds the Nuovo flag, and one for a removed tyre, which adds its
 * destination, rim type and storage location. Both extend CreaOAggiornaDatiPneumaticoBase. Each
 * overrides PrintMembers so the record's generated ToString lists the base members first and its
 * own members after them. Each also supplies a Deconstruct that returns the base fields and its
 * own in one fixed positional order.
 */
using System.Collections.Immutable;
using System.Text;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using static Priberex.DddInfrastructure.Validation.AssertionConcern;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

public partial class SchedaDiLavoro : RaiseEventsAuditedAggregateRoot, IGestioneVersioni
{
    public partial record CreaOAggiornaDatiPneumaticoInUso : CreaOAggiornaDatiPneumaticoBase
    {
        /// <summary>
        /// The base writes its members first, and a true result means it wrote some, so a separator
        /// is needed before Nuovo. Returning true tells derived records that this level always
        /// appends text.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append("Nuovo = ");
            builder.Append(Nuovo.ToString());
            
            return true;
        }
        
        /// <summary>
        /// Lets callers write var (id, nuovo, marca, ...) = command; the out parameters follow the
        /// base fields' order, with Nuovo inserted second.
        /// </summary>
        public void Deconstruct(out Maybe<Identity> Id, out bool Nuovo, out MarcaPneumatico Marca, out Maybe<string> Modello, out CategoriaPneumatico Categoria, out MisuraPneumatico Misura, out Maybe<string> Dot, out PosizionePneumatico Posizione, out Maybe<UsuraPneumatico> Usura)
        {
            Id = this.Id;
            Nuovo = this.Nuovo;
            Marca = this.Marca;
            Modello = this.Modello;
            Categoria = this.Categoria;
            Misura = this.Misura;
            Dot = this.Dot;
            Posizione = this.Posizione;
            Usura = this.Usura;
        }
    }
    
    public record CreaOAggiornaDatiPneumaticoSmontato : CreaOAggiornaDatiPneumaticoBase
    {
        /// <summary>
        /// The eight shared values go to the base constructor, and only the three removal-specific
        /// values are stored here.
        /// </summary>
        public CreaOAggiornaDatiPneumaticoSmontato(Maybe<Identity> Id, MarcaPneumatico Marca, Maybe<string> Modello, CategoriaPneumatico Categoria, MisuraPneumatico Misura, Maybe<string> Dot, PosizionePneumatico Posizione, Maybe<UsuraPneumatico> Usura, DestinazionePneumaticoSmontato Destinazione, Maybe<TipoCerchioPneumatico> TipoCerchio, Maybe<string> Ubicazione)
            : base(Id, Marca, Modello, Categoria, Misura, Dot, Posizione, Usura)
        {
            this.Destinazione = Destinazione;
            this.TipoCerchio = TipoCerchio;
            this.Ubicazione = Ubicazione;
        }
        
        /// <summary>
        /// Init-only setters allow changes through with-expressions after construction.
        /// </summary>
        public DestinazionePneumaticoSmontato Destinazione { get; init; }
        public Maybe<TipoCerchioPneumatico> TipoCerchio { get; init; }
        public Maybe<string> Ubicazione { get; init; }
        
        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append("Destinazione = ");
            // The cast makes Append(object) format the value through its own ToString.
            builder.Append((object)Destinazione);
            builder.Append(", TipoCerchio = ");
            builder.Append((object)TipoCerchio);
            builder.Append(", Ubicazione = ");
            builder.Append((object)Ubicazione);
            
            return true;
        }        
        
        /// <summary>
        /// Keeps the constructor's parameter order, so a deconstructed tuple can be passed straight
        /// back to build an equal copy.
        /// </summary>
        public void Deconstruct(out Maybe<Identity> Id, out MarcaPneumatico Marca, out Maybe<string> Modello, out CategoriaPneumatico Categoria, out MisuraPneumatico Misura, out Maybe<string> Dot, out PosizionePneumatico Posizione, out Maybe<UsuraPneumatico> Usura, out DestinazionePneumaticoSmontato Destinazione, out Maybe<TipoCerchioPneumatico> TipoCerchio, out Maybe<string> Ubicazione)
        {
            Id = this.Id;
            Marca = this.Marca;
            Modello = this.Modello;
            Categoria = this.Categoria;
            Misura = this.Misura;
            Dot = this.Dot;
            Posizione = this.Posizione;
            Usura = this.Usura;
            Destinazione = this.Destinazione;
            TipoCerchio = this.TipoCerchio;
            Ubicazione = this.Ubicazione;
        }
    }
}
