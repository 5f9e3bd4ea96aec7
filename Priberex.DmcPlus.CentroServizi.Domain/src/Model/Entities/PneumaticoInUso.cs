/*
 * Models a tire currently mounted at a required position, optionally linked to a job through
 * IdLavoro. Two Modifica overloads edit it in place and leave the shared fields to the base
 * class's Modifica. Smonta turns it into a PneumaticoSmontato with a fresh identity that carries
 * over position, wear and job link.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;

public class PneumaticoInUso : PneumaticoBase
{
    /// <summary>
    /// Set to true only when the tire comes from a sale (PneumaticoVenduto.Monta). Mounting from
    /// storage, remounting and the public constructor's default all give false.
    /// </summary>
    public bool Nuovo { get; private set; }

    /// <summary>
    /// Required here, unlike the optional position of a stored tire.
    /// </summary>
    public PosizionePneumatico Posizione { get; private set; }

    public Maybe<UsuraPneumatico> Usura { get; private set; } = new Nothing<UsuraPneumatico>();

    /// <summary>
    /// Can be set only through the internal constructor. The public constructor always leaves it as
    /// Nothing, and neither Modifica overload changes it.
    /// </summary>
    public Maybe<Identity> IdLavoro { get; private set; } = new Nothing<Identity>();

    /// <summary>
    /// Used by the transition methods of the other tire classes, which already hold the brand id
    /// and name and may pass a job id.
    /// </summary>
    internal PneumaticoInUso(Identity id, Identity idMarca, string nomeMarca, Maybe<string> modello, CategoriaPneumatico categoria, Maybe<string> cai, MisuraPneumatico misura, Maybe<string> dot, PosizionePneumatico posizione, Maybe<UsuraPneumatico> usura, Maybe<Identity> idLavoro, bool nuovo) : base(id, idMarca, nomeMarca, modello, categoria, cai, misura, dot)
    {
        Posizione = posizione;
        Usura = usura;
        IdLavoro = idLavoro;
        Nuovo = nuovo;
    }

    public PneumaticoInUso(Identity id, MarcaPneumatico marca, Maybe<string> modello, CategoriaPneumatico categoria, Maybe<string> cai, MisuraPneumatico misura, Maybe<string> dot, PosizionePneumatico posizione, Maybe<UsuraPneumatico> usura, bool nuovo = false) : this(id, marca.Id, marca.Nome, modello, categoria, cai, misura, dot, posizione, usura, new Nothing<Identity>(), nuovo)
    {
    }

    /// <summary>
    /// The base Modifica does not take cai, so it is assigned here. Nuovo, position and wear are
    /// left as they are.
    /// </summary>
    internal void Modifica(MarcaPneumatico marca, Maybe<string> modello, Maybe<string> cai, CategoriaPneumatico categoria, MisuraPneumatico misura, Maybe<string> dot)
    {
        Cai = cai;
        Modifica(marca, modello, categoria, misura, dot);
    }

    /// <summary>
    /// This overload leaves Cai unchanged. It also updates Nuovo, position and wear, which the
    /// other overload does not touch.
    /// </summary>
    internal void Modifica(bool nuovo, MarcaPneumatico marca, Maybe<string> modello, CategoriaPneumatico categoria, MisuraPneumatico misura, Maybe<string> dot, PosizionePneumatico posizione, Maybe<UsuraPneumatico> usura)
    {
        Nuovo = nuovo;
        Modifica(marca, modello, categoria, misura, dot);
        Posizione = posizione;
        Usura = usura;
    }

    /// <summary>
    /// Unlike the storage version, this takes a location and keeps the job link. Rim type always
    /// starts as Nothing.
    /// </summary>
    internal PneumaticoSmontato Smonta(DestinazionePneumaticoSmontato destinazione, Maybe<string> ubicazione) => new(
            Identity.NewIdentity(),
            IdMarca,
            NomeMarca,
            Modello,
            Categoria,
            Cai,
            Misura,
            Dot,
            Posizione,
            Usura,
            destinazione,
            IdLavoro,
            new Nothing<TipoCerchioPneumatico>(),
            ubicazione);
}
