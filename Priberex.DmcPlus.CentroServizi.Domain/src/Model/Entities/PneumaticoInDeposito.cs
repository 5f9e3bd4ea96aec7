/*
 * Models a tire held in storage that can be turned into a mounted tire (Monta) or a removed tire
 * (Smonta). Both transitions build a new object with a fresh identity that copies the shared tire
 * data held by PneumaticoBase. Neither transition removes or changes this instance except for
 * setting Utilizzato, so the caller must handle the stored record afterwards.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;

public class PneumaticoInDeposito : PneumaticoBase
{
    /// <summary>
    /// The position the tire had before it was stored, if any. When it is Nothing, Smonta falls
    /// back to AnterioreSinistro.
    /// </summary>
    public Maybe<PosizionePneumatico> Posizione { get; private set; }

    /// <summary>
    /// Set to true by Monta and Smonta and never set back to false in this class, so a stored tire
    /// stays marked as used once it has left storage either way.
    /// </summary>
    public bool Utilizzato { get; private set; }

    /// <summary>
    /// The Nothing initializers here run first, but every path ends in the private constructor,
    /// which overwrites them with the passed values.
    /// </summary>
    public Maybe<UsuraPneumatico> Usura { get; private set; } = new Nothing<UsuraPneumatico>();

    public Maybe<string> Ubicazione { get; private set; } = new Nothing<string>();

    public Maybe<DestinazionePneumaticoSmontato> Destinazione { get; private set; } = new Nothing<DestinazionePneumaticoSmontato>();

    /// <summary>
    /// Unlike the other fields, this has a public setter, so callers can change it directly.
    /// Neither transition copies it to the tire it creates.
    /// </summary>
    public Maybe<TipoCerchioPneumatico> TipoCerchio { get; set; } = new Nothing<TipoCerchioPneumatico>();

    /// <summary>
    /// Takes the brand as a separate id and name so the public constructor can unpack a
    /// MarcaPneumatico and the base class stores only those two values.
    /// </summary>
    private PneumaticoInDeposito(Identity id, Identity idMarca, string nomeMarca, Maybe<string> modello, CategoriaPneumatico categoria, Maybe<string> cai, MisuraPneumatico misura, Maybe<string> dot, Maybe<PosizionePneumatico> posizione, Maybe<UsuraPneumatico> usura, Maybe<string> ubicazione, Maybe<TipoCerchioPneumatico> tipoCerchio, Maybe<DestinazionePneumaticoSmontato> destinazione) : base(id, idMarca, nomeMarca, modello, categoria, cai, misura, dot)
    {
        Posizione = posizione;
        Usura = usura;
        Ubicazione = ubicazione;
        TipoCerchio = tipoCerchio;
        Destinazione = destinazione;
    }

    public PneumaticoInDeposito(Identity id, MarcaPneumatico marca, Maybe<string> modello, CategoriaPneumatico categoria, Maybe<string> cai, MisuraPneumatico misura, Maybe<string> dot, Maybe<PosizionePneumatico> posizione, Maybe<UsuraPneumatico> usura, Maybe<string> Ubicazione, Maybe<TipoCerchioPneumatico> TipoCerchio, Maybe<DestinazionePneumaticoSmontato> destinazione) : this(id, marca.Id, marca.Nome, modello, categoria, cai, misura, dot, posizione, usura, Ubicazione, TipoCerchio, destinazione)
    {
    }

    /// <summary>
    /// The mounted tire keeps brand, model, category, code, size, DOT and wear, gets the given
    /// position, has no job link and Nuovo false. Storage position, location, destination and rim
    /// type are not carried over.
    /// </summary>
    internal PneumaticoInUso Monta(PosizionePneumatico posizione)
    {
        Utilizzato = true;
        return new PneumaticoInUso(Identity.NewIdentity(), IdMarca, NomeMarca, Modello, Categoria, Cai, Misura, Dot, posizione, Usura, new Nothing<Identity>(), false);
    }

    /// <summary>
    /// The position comes from the stored Posizione, or AnterioreSinistro when it is Nothing. The
    /// destination is the argument, not this tire's own Destinazione. Job, rim type and location
    /// start as Nothing.
    /// </summary>
    internal PneumaticoSmontato Smonta(DestinazionePneumaticoSmontato destinazione)
    {
        Utilizzato = true;
        return new PneumaticoSmontato(Identity.NewIdentity(), IdMarca, NomeMarca, Modello, Categoria, Cai, Misura, Dot, Posizione.Match(x => x, PosizionePneumatico.AnterioreSinistro), Usura, destinazione, new Nothing<Identity>(), new Nothing<TipoCerchioPneumatico>(), new Nothing<string>());
    }
}
