/*
 * Turns application-layer failure cases into error messages on a notification context that the
 * caller passes in. Each internal method builds one Message with Error severity, the class name as
 * source, a literal code of the form DMCAS-nn and text from the resource entry with the same
 * number. Any identifiers, entities or values passed in are formatted into that text, and the
 * message then goes to context.AddError. The handler keeps no state of its own, so how repeated
 * calls accumulate depends entirely on the context's AddError. The methods are independent and can
 * be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.Application.Services.Resources;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using DmcApplicationServiceErrorNotificationHandlerLC = Priberex.DmcPlus.Application.Services.Resources.DmcApplicationServiceErrorNotificationHandler;

namespace Priberex.DmcPlus.Application.Services
{
    /// <summary>
    /// Derives from ErrorNotificationHandler, and every member here is internal, so only code in
    /// this assembly can raise these codes. The source string of each message comes from nameof, so
    /// renaming the class changes the source that consumers see. The codes are plain literals, so
    /// their uniqueness is kept by hand.
    /// </summary>
    public class DmcApplicationServiceErrorNotificationHandler : ErrorNotificationHandler
    {

        /// <summary>
        /// Emits DMCAS-01 with both id and centro in the text, each rendered by its ToString. A
        /// null argument renders as an empty string, because string.Format treats null arguments
        /// that way.
        /// </summary>
        internal void HandleAddettoCentroNonTrovatoPerId(IErrorNotificationContext context, Identity id, Centro centro)
        {
            // The resource entry is used as a composite format string with two arguments, so it
            // may use placeholders 0 and 1. Any higher index would make string.Format throw
            // FormatException at the moment the error is raised, before AddError runs.
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-01", string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_01, id, centro));
            context.AddError(n);
        }
        
        internal void HandlePonteCentroNonTrovatoPerId(IErrorNotificationContext context, Identity id, Centro centro)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-02", string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_02, id, centro));
            context.AddError(n);
        }
        
        /// <summary>
        /// Takes no detail argument, so the DMCAS_03 text is passed straight through without
        /// formatting and may contain braces freely.
        /// </summary>
        internal void HandleOperazioneNonConsentita(IErrorNotificationContext context)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-03", DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_03);
            context.AddError(n);
        }
        
        internal void HandleClienteCrmNonTrovato(IErrorNotificationContext context, string codiceEsterno)
        {
            // This is the only message in this class that also carries a key-value map. The
            // external code is stored under IdCliente, so a consumer can read it without parsing
            // the text. A null code becomes an empty-string entry in the map, and it also vanishes
            // from the formatted text, so both places agree.
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-04", string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_04, codiceEsterno), new Dictionary<string, string> { { "IdCliente", codiceEsterno ?? string.Empty } });
            context.AddError(n);
        }

        /// <summary>
        /// Takes a CodiceEsterno value object rather than a string, so the text shows whatever that
        /// type's ToString returns.
        /// </summary>
        internal void HandleSchedaLavoroCrmNonTrovata(IErrorNotificationContext context, CodiceEsterno codiceEsterno)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-05", string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_05, codiceEsterno));
            context.AddError(n);
        }

        internal void HandleAccessoVeicoloNonConsentito(IErrorNotificationContext context, string codiceEsterno)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-06", string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_06, codiceEsterno));
            context.AddError(n);
        }

        internal void HandleAccessoClienteNonConsentito(IErrorNotificationContext context, Identity id)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-07", string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_07, id));
            context.AddError(n);
        }

        internal void HandleCentroNonTrovato(IErrorNotificationContext context, CodiceCentro codiceCentro)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-08", string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_08, codiceCentro));
            context.AddError(n);
        }

        internal void HandleAccessoSchedaLavoroNonConsentito(IErrorNotificationContext context, string crmId)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-09", string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_09, crmId));
            context.AddError(n);
        }

        internal void HandleClienteProprietaNonTrovatoPerId(IErrorNotificationContext context, Identity id, Proprieta proprieta)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-10", string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_10, id, proprieta));
            context.AddError(n);
        }
        
        /// <summary>
        /// Has no Handle prefix but works like the others: it emits DMCAS-11 with the username
        /// inserted as given.
        /// </summary>
        internal void ContestoUtenteNonValido(IErrorNotificationContext context, string username)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-11", string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_11, username));
            context.AddError(n);
        }

        internal void HandleVeicoloProprietaNonTrovatoPerId(IErrorNotificationContext context, Identity id, Proprieta proprieta)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-12", string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_12, id, proprieta));
            context.AddError(n);
        }

        /// <summary>
        /// Generic required-field error. The field argument is inserted verbatim, so the caller
        /// decides which name the user sees.
        /// </summary>
        internal void HandleCampoObbligatorio(IErrorNotificationContext context, string field)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-13",
                string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_13, field));
            context.AddError(n);
        }

        internal void HandlePricacyClienteNonValida(IErrorNotificationContext context)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-14",
                DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_14);
            context.AddError(n);
        }

        internal void HandleSchedaDiLavoroNonTrovataDaId(IErrorNotificationContext context, Identity id, Centro centro)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-15", string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_15, id, centro));
            context.AddError(n);
        }

        internal void HandleChiaviNonValide(IErrorNotificationContext context)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-16",
                DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_16);
            context.AddError(n);
        }

        /// <summary>
        /// Distinct from HandleMasterCheckNonTrovato, which takes the same Identity argument but
        /// emits DMCAS-40 with its own resource text.
        /// </summary>
        internal void HandleMasterCheckNonTrovatoDaId(IErrorNotificationContext context, Identity id)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-17", string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_17, id));
            context.AddError(n);
        }

        internal void HandleTemplateMasterCheckCentroNonTrovatoPerId(IErrorNotificationContext context, Identity id, Centro centro)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-18", string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_18, id, centro));
            context.AddError(n);
        }

        internal void HandleNonTutteLeMarchePneumaticoSonoStateTrovate(IErrorNotificationContext context, IEnumerable<Identity> ids)
        {
            // Each Identity is reduced to Value.ToString and the results are joined with a comma
            // and a space; ids with values 4 and 9 give "4, 9". An empty sequence puts an empty
            // string into the text. A null sequence makes Select throw ArgumentNullException, and
            // a null element throws on x.Value, in both cases before any message is added.
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-19",
                string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_19, string.Join(", ", ids.Select(x => x.Value.ToString()))));
            context.AddError(n);
        }

        internal void HandleConfigurazioneSistemaNonTrovata(IErrorNotificationContext context)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-20",
                DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_20);
            context.AddError(n);
        }

        internal void HandleTemplateMasterCheckPredefinitoNonTrovato(IErrorNotificationContext context)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-21",
                DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_21);
            context.AddError(n);
        }

        internal void HandleCentroDellUtenteCorrenteNonTrovato(IErrorNotificationContext context, string codiceCentro)
        {
            // Pairs with HandleCentroDellUtenteCorrenteNonSpecificato below: this one puts a code
            // string into the text, while DMCAS-23 carries none.
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-22", string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_22, codiceCentro));
            context.AddError(n);
        }

        internal void HandleCentroDellUtenteCorrenteNonSpecificato(IErrorNotificationContext context)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-23",
                DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_23);
            context.AddError(n);
        }

        internal void HandleProprietaDellUtenteCorrenteNonTrovata(IErrorNotificationContext context)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-24",
                DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_24);
            context.AddError(n);
        }

        /// <summary>
        /// Takes a raw Guid rather than an Identity, so the text shows the Guid's default
        /// hyphenated 32-digit form.
        /// </summary>
        internal void HandleAddettoDellUtenteCorrenteNonTrovato(IErrorNotificationContext context, Guid idAddetto)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-25", string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_25, idAddetto));
            context.AddError(n);
        }

        internal void HandleMarcaPneumaticoNonTrovataDaId(IErrorNotificationContext context, Identity id)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-26", string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_26, id));
            context.AddError(n);
        }

        internal void HandleTipoAlimentazioneNonTrovatoDaId(IErrorNotificationContext context, Identity id)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-27", string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_27, id));
            context.AddError(n);
        }

        internal void KilometriIntervalloTagliandoNonValidi(IErrorNotificationContext context, int value)
        {
            // The second format argument is a hard-coded literal list of interval values, not
            // computed from anything. The message therefore shows exactly this list, whatever
            // value triggered it. For value 7000, the resource receives 7000 as its first argument
            // and the bracketed string as its second.
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-29", string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_29, value, "[2500,5000,10000,15000,20000,25000,30000]"));
            context.AddError(n);
        }

        internal void HandleConfigurazioneCentroNonTrovata(IErrorNotificationContext context, Centro centro)
        {
            // Formats only centro.CodiceCentro, whereas DMCAS-01 formats the whole centro. A null
            // centro therefore throws NullReferenceException here instead of producing a message.
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-30", string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_30, centro.CodiceCentro));
            context.AddError(n);
        }

        /// <summary>
        /// Emits DMCAS-31 with fixed text. HandleDataTermineNonValidaSchedaTerminata further down
        /// emits DMCAS-37, a separate code with its own resource entry.
        /// </summary>
        internal void HandlDataTermineSchedeTerminate(IErrorNotificationContext context)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-31",
                DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_31);
            context.AddError(n);
        }

        internal void HandleProprietaNonTrovataPerId(IErrorNotificationContext context, Identity id)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-32",
                string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_32,
                    id));
            context.AddError(n);
        }

        /// <summary>
        /// The CodiceProprieta value object appears in the text through its ToString.
        /// HandleProprietaNonTrovataPerId above reports the same kind of lookup by Identity under
        /// DMCAS-32.
        /// </summary>
        internal void HandleProprietaNonTrovataPerCodice(IErrorNotificationContext context, CodiceProprieta codiceProprieta)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-33",
                string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_33,
                    codiceProprieta));
            context.AddError(n);
        }

        internal void HandleCentroNonTrovatoPerId(IErrorNotificationContext context, Identity id)
        {
            // The centro lookup failures use different keys and codes: this one by Identity
            // (DMCAS-34), HandleCentroNonTrovato by CodiceCentro (DMCAS-08), and the current-user
            // variant by plain string (DMCAS-22).
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-34",
                string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_34,
                    id));
            context.AddError(n);
        }

        internal void HandleMasterCheckNonTrovato(IErrorNotificationContext context, Identity id)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-40",
                string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_40, id));
            context.AddError(n);
        }

        internal void HandleTemplateModelliServiziNonTrovatoPerCentro(IErrorNotificationContext context, CodiceCentro codiceCentro)
        {
            // Takes a CodiceCentro rather than a Centro, so no CodiceCentro access is needed and a
            // null value renders as empty.
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-41",
                string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_41, codiceCentro));
            context.AddError(n);
        }

        internal void HandleModelliServizioNonTrovatiPerCentro(IErrorNotificationContext context, Centro centro, IEnumerable<Identity> ids)
        {
            // Carries code DMCAS-35 although it is declared after DMCAS-41. Codes are plain
            // strings, so declaration order has no effect on them. Here the ids are joined
            // directly, so each element's own Identity.ToString is used, whereas DMCAS-19 joins
            // Value.ToString; the two texts can therefore differ for the same ids. A null centro
            // throws on the CodiceCentro access.
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-35",
                string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_35,
                   string.Join(", ", ids),
                    centro.CodiceCentro)); 
            
            context.AddError(n);
        }

        internal void HandleStatoSchedaNonValidoPerOperazioneRichiesta(IErrorNotificationContext context)
        {
            // No arguments: the DMCAS-36 text is used unformatted.
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-36", DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_36);
            context.AddError(n);
        }

        internal void HandleDataTermineNonValidaSchedaTerminata(IErrorNotificationContext context)
        {
            // Fixed text under DMCAS-37; see DMCAS-31 above for the other code tied to the
            // termination date.
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-37",
                DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_37);
            context.AddError(n);
        }

        internal void HandleTemplateMasterCheckNonTrovatoPerId(IErrorNotificationContext context, Identity id)
        {
            // Same lookup as DMCAS-18 but without a centro, so only the id is formatted into the
            // text.
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-38", string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_38, id));
            context.AddError(n);
        }

        internal void HandleUtenteNonTrovatoPerId(IErrorNotificationContext context, Identity id)
        {
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-42",
                string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_42,
                    id));
            context.AddError(n);
        }

        internal void HandlePasswordNonValidaPercheLeDuePasswordNonSonoUguali(IErrorNotificationContext context)
        {
            // string.Format is called with no arguments, so the DMCAS_43 text is still parsed as a
            // format string. A lone brace or any placeholder in it would throw FormatException,
            // while doubled braces collapse to one.
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-43",
                string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_43));
            context.AddError(n);
        }

        internal void HandleEmailNonValida(IErrorNotificationContext context, string email)
        {
            // The email is echoed into the text exactly as received. A null email shows as an
            // empty string, and no validation happens here.
            Message n = new(MessageSeverity.Error, nameof(DmcApplicationServiceErrorNotificationHandler), "DMCAS-44",
                string.Format(DmcApplicationServiceErrorNotificationHandlerLC.DMCAS_44, email));
            context.AddError(n);
        }
    }
}
