using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects
{
    /// <summary>
    /// Definisce le informazioni relative ad un controllo del template master check appartenente a un modello o alle sue modifiche.
    /// </summary>
    public class ModelloControlloTemplateMasterCheck : ValueObject<ModelloControlloTemplateMasterCheck>
    {
        /// <summary>
        /// Conserva l'ordine del controllo del Master All'interno del template
        /// </summary>
        [JsonInclude] public int Ordine { get; private set; }

        /// <summary>
        /// Indica se l'esecuzione del controllo è obbligatoria
        /// </summary>
        [JsonInclude] public bool Obbligatorio { get; private set; }

        /// <summary>
        /// Id della tipologia del controllo master check
        /// </summary>
        [JsonInclude] public Maybe<Identity> IdModelloControlloMasterCheck { get; private set; } = new Nothing<Identity>();

        /// <summary>
        /// Nel caso di un controllo aggiunto alle modifiche indica il tipo del controllo selezionato
        /// </summary>
        [JsonInclude] public Maybe<string> TipoControlloPredefinito { get; private set; } = new Nothing<string>();

        /// <summary>
        /// Costruttore richiesto interamente per la deserializzazione
        /// </summary>
        /// <param name="ordine"></param>
        /// <param name="obbligatorio"></param>
        [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
        public ModelloControlloTemplateMasterCheck(int ordine, bool obbligatorio)
        {
            // Only order and the mandatory flag are set here; the identity and the predefined
            // check type keep their Nothing defaults unless the serializer fills them through
            // their JsonInclude setters.
            Ordine = ordine;
            Obbligatorio = obbligatorio;
        }

        /// <summary>
        /// Single path used by the factory, so every instance built in code sets all four values at
        /// once.
        /// </summary>
        private ModelloControlloTemplateMasterCheck(Maybe<Identity> idModelloControlloMasterCheck, Maybe<string> tipoControlloPredefinito,
                                                    int ordine, bool obbligatorio)
        {
            IdModelloControlloMasterCheck = idModelloControlloMasterCheck;
            TipoControlloPredefinito = tipoControlloPredefinito;
            Ordine = ordine;
            Obbligatorio = obbligatorio;
        }

        /// <summary>
        /// Espone il risultato da un modello di controllo del master check
        /// </summary>
        /// <param name="modelloControlloMasterCheck">Il aggregate di ControlloMasterCheck</param>
        /// <param name="ordine">ordine del controllo</param>
        /// <param name="obbligatorio">se esecuzione controllo è obbligatorio</param>
        /// <returns>il risultato del nuovo value object</returns>
        public static ModelloControlloTemplateMasterCheck ControlloDaModello(ModelloControlloMasterCheck modelloControlloMasterCheck, int ordine,
                                                                             bool obbligatorio)
        {
            // The predefined check type is always Nothing here, because the check comes from an
            // aggregate model and not from one added among the changes.
            return new ModelloControlloTemplateMasterCheck(modelloControlloMasterCheck.Id.ToMaybe(), new Nothing<string>(), ordine, obbligatorio);
        }
    }
}
