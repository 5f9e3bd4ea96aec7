using System.Collections.Immutable;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects
{
    /// <summary>
    /// Definisce le informazioni relative ad un controllo del template master check appartenente a un modello o alle sue modifiche.
    /// </summary>
    public class ModelloValoreControlloMasterCheck : ValueObject<ModelloValoreControlloMasterCheck>
    {
        /// <summary>
        /// Indica se è obbligatorio specifiche un valore di controllo
        /// </summary>
        [JsonInclude] public bool ValoreRichiesto { get; private set; }

        /// <summary>
        /// Contiene la lista di controlli del master check associati a un modello
        /// </summary>
        [JsonInclude] public ImmutableList<ControlloValoreModelloControlloMasterCheck> Controlli { get; private set; }

        /// <summary>
        /// Costruttore richiesto interamente per la deserializzazione
        /// </summary>
        [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
        public ModelloValoreControlloMasterCheck() { }

        /// <summary>
        /// Definisce una modifica di un controllo del master check
        /// </summary>
        /// <param name="valoreRichiesto">Indica se è obbligatorio specifiche un valore di controllo</param>
        /// <param name="controlli">Lista di controlli del master check</param>
        public ModelloValoreControlloMasterCheck(bool valoreRichiesto,
                                                 ImmutableList<ControlloValoreModelloControlloMasterCheck> controlli)
        {
            // The flag says whether a value must be entered; it does not limit how many checks the
            // list holds.
            ValoreRichiesto = valoreRichiesto;
            // The incoming list is rebuilt from an array so the stored list is a new ImmutableList
            // and not the caller's instance; an empty list gives an empty list.
            Controlli = ImmutableList.Create(controlli.ToArray()); //Fix Serialization
        }
    }
}
