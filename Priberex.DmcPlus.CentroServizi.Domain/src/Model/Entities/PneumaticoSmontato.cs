/*
 * Models a removed tire with its last position, wear, destination, optional job link, rim type and
 * location. It is produced with a fresh identity by the Smonta methods of the stored, mounted and
 * sold tire classes, or directly by the public constructor, which never sets a job. It can be
 * edited in place, given a new destination, or turned back into a mounted tire through Rimonta.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;

public class PneumaticoSmontato : PneumaticoBase
{
    /// <summary>
    /// Always has a value. For tires removed from storage with no recorded position, and for sold
    /// tires, it is AnterioreSinistro.
    /// </summary>
    public PosizionePneumatico Posizione { get; private set; }

    public Maybe<UsuraPneumatico> Usura { get; private set; } = new Nothing<UsuraPneumatico>();

    /// <summary>
    /// DaDefinire is only the initializer. Both constructors overwrite it with the passed
    /// destination.
    /// </summary>
    public DestinazionePneumaticoSmontato Destinazione { get; private set; } = DestinazionePneumaticoSmontato.DaDefinire;

    public Maybe<Identity> IdLavoro { get; private set; } = new Nothing<Identity>();

    public Maybe<TipoCerchioPneumatico> TipoCerchio { get; private set; } = new Nothing<TipoCerchioPneumatico>();

    public Maybe<string> Ubicazione { get; private set; } = new Nothing<string>();

    /// <summary>
    /// Used by the Smonta methods of the other tire classes, which pass the brand as an id and name
    /// and may pass a job id.
    /// </summary>
    internal PneumaticoSmontato(Identity id, Identity idMarca, string nomeMarca, Maybe<string> modello, CategoriaPneumatico categoria, Maybe<string> cai, MisuraPneumatico misura, Maybe<string> dot, PosizionePneumatico posizione, Maybe<UsuraPneumatico> usura, DestinazionePneumaticoSmontato destinazione, Maybe<Identity> idLavoro, Maybe<TipoCerchioPneumatico> tipoCerchio, Maybe<string> ubicazione) : base(id, idMarca, nomeMarca, modello, categoria, cai, misura, dot)
    {
        Posizione = posizione;
        Usura = usura;
        Destinazione = destinazione;
        IdLavoro = idLavoro;
        TipoCerchio = tipoCerchio;
        Ubicazione = ubicazione;
    }

    /// <summary>
    /// A tire created this way never has a job link, because IdLavoro is always passed as Nothing.
    /// </summary>
    public PneumaticoSmontato(Identity id, MarcaPneumatico marca, Maybe<string> modello, CategoriaPneumatico categoria, Maybe<string> cai, MisuraPneumatico misura, Maybe<string> dot, PosizionePneumatico posizione, Maybe<UsuraPneumatico> usura, DestinazionePneumaticoSmontato destinazione, Maybe<TipoCerchioPneumatico> tipoCerchio, Maybe<string> ubicazione) : this(id, marca.Id, marca.Nome, modello, categoria, cai, misura, dot, posizione, usura, destinazione, new Nothing<Identity>(), tipoCerchio, ubicazione)
    {
    }

    /// <summary>
    /// Cai is assigned after the base Modifica because that call does not take it. Position, wear,
    /// destination, rim type and location are not touched.
    /// </summary>
    internal void Modifica(MarcaPneumatico marca, Maybe<string> modello, Maybe<string> cai, CategoriaPneumatico categoria, MisuraPneumatico misura, Maybe<string> dot)
    {
        Modifica(marca, modello, categoria, misura, dot);
        Cai = cai;
    }

    /// <summary>
    /// Full edit of everything except Cai and IdLavoro, which keep their current values.
    /// </summary>
    internal void Modifica(MarcaPneumatico marca, Maybe<string> modello, CategoriaPneumatico categoria, MisuraPneumatico misura, Maybe<string> dot, PosizionePneumatico posizione, Maybe<UsuraPneumatico> usura, DestinazionePneumaticoSmontato destinazione, Maybe<TipoCerchioPneumatico> tipoCerchio, Maybe<string> ubicazione)
    {
        Modifica(marca, modello, categoria, misura, dot);
        Posizione = posizione;
        Usura = usura;
        Destinazione = destinazione;
        TipoCerchio = tipoCerchio;
        Ubicazione = ubicazione;
    }

    /// <summary>
    /// Builds a mounted tire with a fresh identity and Nuovo false, keeping position, wear and job
    /// link. Destination, rim type and location are dropped, and this instance is not changed.
    /// </summary>
    internal PneumaticoInUso Rimonta() => new(Identity.NewIdentity(), IdMarca, NomeMarca, Modello, Categoria, Cai, Misura, Dot, Posizione, Usura, IdLavoro, false);

    /// <summary>
    /// Assigns the new destination only when it differs from the current one. An equal value leaves
    /// the object as it was.
    /// </summary>
    internal void CambiaDestinazione(DestinazionePneumaticoSmontato destinazione)
    {
        if (Destinazione != destinazione)
        {
            Destinazione = destinazione;
        }
    }
}
