/*
 * Models a tire sold as part of a job (Lavoro), so it always carries that job's id. It can be
 * edited in place, mounted, or recorded as removed. Both transitions create a new tire object with
 * a fresh identity that keeps the job link, and both set Montato on this instance.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;

public class PneumaticoVenduto : PneumaticoBase
{
    /// <summary>
    /// Not optional: it is always taken from the Lavoro passed to a public constructor.
    /// </summary>
    public Identity IdLavoro { get; private set; }
    /// <summary>
    /// Becomes true through Monta, Smonta, or the second public constructor. No shown code sets it
    /// back to false.
    /// </summary>
    public bool Montato { get; private set; } = false;

    /// <summary>
    /// Both public constructors end here, unpacking the brand into id and name and the job into its
    /// id.
    /// </summary>
    private PneumaticoVenduto(Identity id, Identity idMarca, string nomeMarca, Maybe<string> modello, CategoriaPneumatico categoria, Maybe<string> cai, MisuraPneumatico misura, Maybe<string> dot, Identity idLavoro) : base(id, idMarca, nomeMarca, modello, categoria, cai, misura, dot) => IdLavoro = idLavoro;
    public PneumaticoVenduto(Identity id, MarcaPneumatico marca, Maybe<string> modello, CategoriaPneumatico categoria, Maybe<string> cai, MisuraPneumatico misura, Maybe<string> dot, Lavoro lavoro) : this(id, marca.Id, marca.Nome, modello, categoria, cai, misura, dot, lavoro.Id)
    {
    }

    /// <summary>
    /// Same as the previous constructor, but the caller decides whether the tire already counts as
    /// mounted.
    /// </summary>
    public PneumaticoVenduto(Identity id, MarcaPneumatico marca, Maybe<string> modello, CategoriaPneumatico categoria, Maybe<string> cai, MisuraPneumatico misura, Maybe<string> dot, Lavoro lavoro, bool montato) : this(id, marca.Id, marca.Nome, modello, categoria, cai, misura, dot, lavoro.Id)
    {
        Montato = montato;
    }

    /// <summary>
    /// Unlike the Modifica of the other tire classes, this assigns every shared field directly,
    /// including Cai, instead of going through the base class.
    /// </summary>
    internal void Modifica(MarcaPneumatico marca, Maybe<string> modello, Maybe<string> cai, CategoriaPneumatico categoria, MisuraPneumatico misura, Maybe<string> dot)
    {
        IdMarca = marca.Id;
        NomeMarca = marca.Nome;
        Modello = modello;
        Cai = cai;
        Categoria = categoria;
        Misura = misura;
        Dot = dot;
    }

    /// <summary>
    /// The mounted tire is flagged Nuovo, has no wear recorded, and links to the job through
    /// IdLavoro.ToMaybe().
    /// </summary>
    internal PneumaticoInUso Monta(PosizionePneumatico posizione)
    {
        Montato = true;
        return new PneumaticoInUso(Identity.NewIdentity(), IdMarca, NomeMarca, Modello, Categoria, Cai, Misura, Dot, posizione, new Nothing<UsuraPneumatico>(), IdLavoro.ToMaybe(), true);
    }

    /// <summary>
    /// Sets Montato just like Monta. The removed tire always gets position AnterioreSinistro, no
    /// wear, rim type or location, and keeps the job link.
    /// </summary>
    internal PneumaticoSmontato Smonta(DestinazionePneumaticoSmontato destinazione)
    {
        Montato = true;
        return new PneumaticoSmontato(Identity.NewIdentity(), IdMarca, NomeMarca, Modello, Categoria, Cai, Misura, Dot, PosizionePneumatico.AnterioreSinistro, new Nothing<UsuraPneumatico>(), destinazione, IdLavoro.ToMaybe(), new Nothing<TipoCerchioPneumatico>(), new Nothing<string>());
    }
}
