/*
 * Holds a template for a MasterCheck item: a code, a name, text, two categories, an optional
 * centre, a type and a state. It also carries an optional value template and an optional
 * negative-outcome template, plus display flags. The internal constructor sets every field except
 * Stato. Modifica overwrites the editable fields and leaves IdCentro, Tipo and NonModificabile as
 * they were set at construction.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

public class ModelloControlloMasterCheck : RaiseEventsAuditedAggregateRoot
{
    public CodiceControlloMasterCheck Codice { get; private set; }
    public string Nome { get; private set; }
    public string Testo { get; private set; }
    public CategoriaControlloMasterCheck Categoria { get; private set; } = CategoriaControlloMasterCheck.Altro;
    public CategoriaLavoro CategoriaLavoro { get; private set; } = CategoriaLavoro.Altro;
    /// <summary>
    /// Nothing unless the constructor is passed a centre id.
    /// </summary>
    public Maybe<Identity> IdCentro { get; private set; } = new Nothing<Identity>();
    public TipoModelloControlloMasterCheck Tipo { get; private set; } = TipoModelloControlloMasterCheck.Custom;
    public StatoModelloControlloMasterCheck Stato { get; private set; } = StatoModelloControlloMasterCheck.Attivo;
    public Maybe<ModelloValoreControlloMasterCheck> Valore { get; private set; } = new Nothing<ModelloValoreControlloMasterCheck>();
    public Maybe<EsitoNegativoModelloControlloMasterCheck> EsitoNegativo { get; private set; } = new Nothing<EsitoNegativoModelloControlloMasterCheck>();
    public bool MostraNonVerificabile { get; private set; }
    /// <summary>
    /// True by default, but the constructor always overwrites it with mostraPulsantiSiNo.
    /// </summary>
    public bool MostraPulsantiSiNo { get; private set; } = true;
    public bool NonModificabile { get; private set; }


    /// <summary>
    /// Stato is not a parameter, so every new template starts Attivo. NonModificabile is false
    /// unless it is passed explicitly.
    /// </summary>
    internal ModelloControlloMasterCheck(Identity id,
        Maybe<Identity> idCentro,
        TipoModelloControlloMasterCheck tipo,
        CodiceControlloMasterCheck codice,
        string nome,
        string testo,
        bool mostraPulsantiSiNo,
        Maybe<EsitoNegativoModelloControlloMasterCheck> esitoNegativo,
        bool mostraNonVerificabile,
        Maybe<ModelloValoreControlloMasterCheck> valore,
        CategoriaControlloMasterCheck categoria,
        CategoriaLavoro categoriaLavoro,
        bool nonModificabile = false) : base(id)
    {
        IdCentro = idCentro;
        Codice = codice;
        Nome = nome;
        Testo = testo;
        Valore = valore;
        Categoria = categoria;
        CategoriaLavoro = categoriaLavoro;
        EsitoNegativo = esitoNegativo;
        MostraNonVerificabile = mostraNonVerificabile;
        Tipo = tipo;
        NonModificabile = nonModificabile;
        MostraPulsantiSiNo = mostraPulsantiSiNo;
    }

    /// <summary>
    /// Every passed value replaces the stored one, including the Maybe fields, so passing Nothing
    /// clears Valore or EsitoNegativo.
    /// </summary>
    public void Modifica(CodiceControlloMasterCheck codice, string nome, string testo,
        Maybe<ModelloValoreControlloMasterCheck> valore,
        Maybe<EsitoNegativoModelloControlloMasterCheck> esitoNegativo, bool mostraNonVerificabile,
        bool mostraPulsantiSiNo, StatoModelloControlloMasterCheck stato, CategoriaControlloMasterCheck categoria,
        CategoriaLavoro categoriaLavoro)
    {
        Codice = codice;
        Nome = nome;
        Testo = testo;
        Valore = valore;
        EsitoNegativo = esitoNegativo;
        MostraNonVerificabile = mostraNonVerificabile;
        MostraPulsantiSiNo = mostraPulsantiSiNo;
        Stato = stato;
        Categoria = categoria;
        CategoriaLavoro = categoriaLavoro;
    }
}
