/*
 * A single check item that takes its text, value and negative-outcome templates, type, categories
 * and display flags from a ModelloControlloMasterCheck when it is built, plus an order and a
 * mandatory flag supplied by the caller. After construction only the outcome changes, through
 * AggiornaEsito. Sorting uses the identity value, and GetDescrizioneEsito turns a negative
 * outcome's stored value key into a readable label by searching the single-choice controls of the
 * value template.
 */
using System;
using System.Linq;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;

public class ControlloMasterCheck : Entity, IComparable<ControlloMasterCheck>, IComparable
{
    public CategoriaControlloMasterCheck CategoriaControllo { get; private set; }
    public CategoriaLavoro CategoriaLavoro { get; private set; }
    public string Testo { get; private set; }
    public bool MostraNonVerificabile { get; private set; }
    /// <summary>
    /// Starts as Nothing, so a check that has never been evaluated reads as NonImpostato in
    /// GetDescrizioneEsito.
    /// </summary>
    public Maybe<EsitoControlloMasterCheck> Esito { get; private set; } = new Nothing<EsitoControlloMasterCheck>();
    public int Ordine { get; private set; }
    public bool Obbligatorio { get; private set; }
    public bool MostraPulsantiSiNo { get; private set; }
    /// <summary>
    /// Derived rather than stored: it turns true exactly when a value template was copied from the
    /// model.
    /// </summary>
    public bool MostraValore => ModelloValore is Just<ModelloValoreControlloMasterCheck>;
    public TipoModelloControlloMasterCheck Tipo { get; private set; } = TipoModelloControlloMasterCheck.Custom;
    public Maybe<ModelloValoreControlloMasterCheck> ModelloValore { get; private set; } = new Nothing<ModelloValoreControlloMasterCheck>();
    public Maybe<EsitoNegativoModelloControlloMasterCheck> ModelloEsitoNegativo { get; private set; } = new Nothing<EsitoNegativoModelloControlloMasterCheck>();
    public string CodiceControllo { get; private set; }
    public Identity IdModelloControlloMasterCheck { get; private set; }

    private ControlloMasterCheck(Identity id,
                                 string testo,
                                 Maybe<ModelloValoreControlloMasterCheck> modelloValore,
                                 Maybe<EsitoNegativoModelloControlloMasterCheck> modelloEsitoNegativo,
                                 TipoModelloControlloMasterCheck tipo,
                                 CategoriaControlloMasterCheck categoriaControllo,
                                 CategoriaLavoro categoriaLavoro,
                                 bool mostraNonVerificabile,
                                 int ordine,
                                 bool obbligatorio,
                                 bool mostraPulsantiSiNo,
                                 string codiceControllo,
                                 Identity idModelloControlloMasterCheck) : base(id)
    {
        Testo = testo;
        ModelloEsitoNegativo = modelloEsitoNegativo;
        ModelloValore = modelloValore;
        Tipo = tipo;
        CategoriaControllo = categoriaControllo;
        CategoriaLavoro = categoriaLavoro;
        MostraNonVerificabile = mostraNonVerificabile;
        Ordine = ordine;
        Obbligatorio = obbligatorio;
        MostraPulsantiSiNo = mostraPulsantiSiNo;
        CodiceControllo = codiceControllo;
        IdModelloControlloMasterCheck = idModelloControlloMasterCheck;
    }

    /// <summary>
    /// Copies every template field. The template's Codice.Codice becomes CodiceControllo and its Id
    /// becomes IdModelloControlloMasterCheck, so the check keeps a link back to its model while
    /// having its own id.
    /// </summary>
    public ControlloMasterCheck(Identity id, ModelloControlloMasterCheck modelloControlloMasterCheck, int ordine, bool obbligatorio)
        : this(id,
               modelloControlloMasterCheck.Testo,
               modelloControlloMasterCheck.Valore,
               modelloControlloMasterCheck.EsitoNegativo,
               modelloControlloMasterCheck.Tipo,
               modelloControlloMasterCheck.Categoria,
               modelloControlloMasterCheck.CategoriaLavoro,
               modelloControlloMasterCheck.MostraNonVerificabile,
               ordine,
               obbligatorio,
               modelloControlloMasterCheck.MostraPulsantiSiNo,
               modelloControlloMasterCheck.Codice.Codice,
               modelloControlloMasterCheck.Id)
    {
    }

    public void AggiornaEsito(EsitoControlloMasterCheck esito)
    {
        // Replaces any previous outcome rather than merging with it.
        Esito = esito.ToMaybe();
    }

    public int CompareTo(ControlloMasterCheck? other)
    {
        // A null other sorts before every instance.
        if (other == null)
            return 1;

        // Sorting uses the identity value only, so Ordine plays no part in CompareTo.
        return this.Id.Value.CompareTo(other.Id.Value);
    }

    public int CompareTo(object? obj)
    {
        // An object of any other type becomes null through the as cast, so the result is 1.
        return CompareTo(obj as ControlloMasterCheck);
    }

    /// <summary>
    /// Returns defaultValue unless the outcome is negative, the negative template allows a comment
    /// or lists reasons, a value template exists, and a single-choice control maps the stored value
    /// key to a label.
    /// </summary>
    public string GetDescrizioneEsito(string defaultValue = "")
    {
        var res = defaultValue;

        // A missing outcome maps to NonImpostato here, so only an explicit Negativo outcome goes
        // on.
        if (Esito.Match(x => x.Tipo, TipoEsitoControlloMasterCheck.NonImpostato) == TipoEsitoControlloMasterCheck.Negativo)
        {
            if (ModelloEsitoNegativo.Match(x => x.PossibilitaCommento == true || x.MotivazioniEsitoNegativo.Any(), false) &&
                ModelloValore is Just<ModelloValoreControlloMasterCheck>)
            {
                foreach (var controllo in ModelloValore.ForceGetValue().Controlli)
                {
                    // The key is the outcome's EsitoValore.Valore, or an empty string when either
                    // part is Nothing.
                    var chiaveValoreEsito = Esito.ForceGetValue().EsitoValore.Bind(x => x.Valore).Match(x => x, string.Empty);

                    // The first single-choice control holding the key wins. For example, with
                    // ValoriScelta {"1": "Usurato"} and a stored Valore of "1", the method returns
                    // "Usurato" and the later controls are skipped.
                    if (controllo.Tipo == TipoControlloValoreModelloControlloMasterCheck.SceltaSingola && controllo.ValoriScelta.ContainsKey(chiaveValoreEsito))
                    {
                        res = controllo.ValoriScelta[chiaveValoreEsito];
                        break;
                    }
                }
            }
        }

        return res;
    }
}
