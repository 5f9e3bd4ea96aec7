/*
 * Describes one check item of a master check template: its code, name, text and a type string. It
 * also holds an optional value spec and an optional negative-outcome spec. Two derived flags turn
 * the presence of those specs into what the form shows.
 */
using System;
using System.Collections.Generic;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class ModelloControlloTemplateMasterCheckQueryModel
{
    public Guid Id { get; set; }
    public Guid TemplateId { get; private set; }

    public string Codice { get; set; }
    public string Nome { get; set; }
    public string Testo { get; set; }
    public string Tipo { get; set; }
    public ValoreModelloControlloMasterCheckQueryModel Valore { get; set; }
    public ModelloEsitoNegativoControlloCustomMasterCheckQueryModel EsitoNegativo { get; set; }

    /// <summary>
    /// The Yes/No buttons show exactly when a negative-outcome spec is set, and the value field
    /// shows exactly when Valore is set.
    /// </summary>
    public bool MostraPulsantiSiNo => EsitoNegativo != null;
    public bool MostraValore => Valore != null;
    public bool MostraNonVerificabile { get; set; }
}

public class ModelloEsitoNegativoControlloCustomMasterCheckQueryModel
{
    public TipoSceltaMotivazioni TipoSceltaMotivazioni { get; set; }
    public bool SuddivisioneAnteriorePosteriore { get; set; }
    public bool PossibilitaCommento { get; set; }
    public bool PossibilitaFoto { get; set; }
    /// <summary>
    /// Has no initializer, so it stays null unless assigned.
    /// </summary>
    public IEnumerable<string> Motivazioni { get; set; }
}
