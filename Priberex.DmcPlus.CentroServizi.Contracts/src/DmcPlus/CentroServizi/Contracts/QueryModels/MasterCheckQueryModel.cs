/*
 * Read model of one master check. It holds mileage and validation flags with who validated them
 * and when, and the base check list. It also holds named checks for tyres, brakes, lamps, front
 * and rear wear (in use and removed), the anti-theft bolt position and fuel type, plus notes, the
 * job lists and some display flags. Collections and check objects start as empty instances, so
 * readers can dereference them straight after construction. Note, NoteInterne and NumeroChiave
 * start empty, while the other strings start null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class MasterCheckQueryModel
{
    public Guid Id { get; set; }
    public Guid IdSchedaDiLavoro { get; set; }
    /// <summary>
    /// UltimaModifica is an absolute NodaTime Instant, while the validation dates below are
    /// LocalDateTime values with no time zone or offset.
    /// </summary>
    public Instant UltimaModifica { get; set; }

    public bool ChilometraggioValidato { get; set; }
    public bool MasterCheckValidato { get; set; }

    public IEnumerable<ControlloMasterCheckQueryModel> ControlliBase { get; set; } =
        new List<ControlloMasterCheckQueryModel>();

    public ControlloMasterCheckQueryModel ControlloPneumatici { get; set; } = new ControlloMasterCheckQueryModel();
    public ControlloMasterCheckQueryModel ControlloFreni { get; set; } = new ControlloMasterCheckQueryModel();
    public ControlloMasterCheckQueryModel ControlloLampade { get; set; } = new ControlloMasterCheckQueryModel();
    public int? Chilometraggio { get; set; }
    public bool MasterCheckHaErrori { get; set; }

    public string AddettoValidazioneChilometri { get; set; }
    public LocalDateTime? DataValidazioneChilometri { get; set; }

    public string AddettoPrimaValidazione { get; set; }
    public LocalDateTime? DataPrimaValidazione { get; set; }

    public string AddettoUltimaValidazione { get; set; }
    public LocalDateTime? DataUltimaValidazione { get; set; }

    public string Note { get; set; } = string.Empty;
    public string NoteInterne { get; set; } = string.Empty;

    public MasterCheckLavoriQueryModel Lavori { get; set; } = new MasterCheckLavoriQueryModel();

    /// <summary>
    /// Unlike the other flags, this one defaults to true when no value is assigned.
    /// </summary>
    public bool SpostaVeicoloInSvolgimento { get; set; } = true;

    public ControlloMasterCheckQueryModel ControlloUsuraAnterioreInUso { get; set; } =
        new ControlloMasterCheckQueryModel();

    public ControlloMasterCheckQueryModel ControlloUsuraPosterioreInUso { get; set; } =
        new ControlloMasterCheckQueryModel();

    public ControlloMasterCheckQueryModel ControlloUsuraAnterioreSmontati { get; set; } =
        new ControlloMasterCheckQueryModel();

    public ControlloMasterCheckQueryModel ControlloUsuraPosterioreSmontati { get; set; } =
        new ControlloMasterCheckQueryModel();

    public bool PneumaticiInSolaLettura { get; set; }

    public bool MastercheckCaricato { get; set; }
    public string NumeroChiave { get; set; } = string.Empty;
    
    public TipologiaVeicolo TipoVeicolo { get; set; }

    public ControlloMasterCheckQueryModel PosizioneBulloneAntifurto { get; set; } = new ControlloMasterCheckQueryModel();
    
    public ControlloMasterCheckQueryModel TipoAlimentazione { get; set; } = new ControlloMasterCheckQueryModel();

    /// <summary>
    /// Returns the codes of mandatory custom base checks that still lack a usable result, in
    /// ControlliBase order. An empty ControlliBase gives an empty result. Two entries with the same
    /// Codice both add it, so duplicates are kept.
    /// </summary>
    public IEnumerable<string> GetCodiciControlloBaseObbligatoriNonEffettuati()
    {
        var controlliMancanti = new List<string>();
        // Entries whose Codice is PN, FR or LA are skipped before any type or mandatory test, so
        // they are never reported here.
        foreach (var controlloBase in ControlliBase.Where(m => m.Codice != "PN" && m.Codice != "FR" && m.Codice != "LA"))
        {
            // Checks of any other type, and custom checks that are not mandatory, are ignored even
            // when they have no result.
            if (controlloBase.Tipo == TipoControlloMasterCheckQueryModel.Custom && controlloBase.Obbligatorio)
            {
                // A missing Esito and a NonEffettuato (not verifiable) result both count as not done. For
                // example, a mandatory custom check with a null Esito adds its Codice.
                if (controlloBase.Esito == null || controlloBase.Esito.TipoEsito == TipoEsitoControlloMasterCheckQueryModel.NonEffettuato)
                {
                    controlliMancanti.Add(controlloBase.Codice);
                }
            }
        }

        // The list is built eagerly, so enumerating the result more than once does not rerun the
        // filter over ControlliBase.
        return controlliMancanti;
    }

    public string Tempi { get; set; }
}
