using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects
{
    /// <summary>
    /// Definisce le informazioni relative ad un modello di servizio di un template modelli servizi.
    /// </summary>
    public class ModelloServizioTemplateModelliServizi : ValueObject<ModelloServizioTemplateModelliServizi>
    {
        /// <summary>
        /// Id del modello servizio
        /// </summary>
        [JsonInclude] public Identity IdModelloServizio { get; private set; }

        /// <summary>
        /// Prezzo unitario del modello servizio
        /// </summary>
        [JsonInclude] public Maybe<Importo> PrezzoUnitario { get; private set; } = new Nothing<Importo>();

        /// <summary>
        /// Costruttore richiesto interamente per la deserializzazione
        /// </summary>
        /// <param name="idModelloServizio"></param>
        /// <param name="prezzoUnitario"></param>
        [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
        public ModelloServizioTemplateModelliServizi(Identity idModelloServizio, Maybe<Importo> prezzoUnitario)
        {
            // The price is kept as given, so a Nothing price stays Nothing after deserialization.
            IdModelloServizio = idModelloServizio;
            PrezzoUnitario = prezzoUnitario;
        }

        /// <summary>
        /// Espone il risultato partendo del modello servizio
        /// </summary>
        /// <param name="modelloServizio">Aggragate del Modello servizio</param>
        /// <returns></returns>
        public static ModelloServizioTemplateModelliServizi FromModello(ModelloServizio modelloServizio)
        {
            // Copies the model's own unit price; use the two-argument overload when the template
            // should carry a different price.
            return new ModelloServizioTemplateModelliServizi(modelloServizio.Id, modelloServizio.PrezzoUnitario);
        }

        /// <summary>
        /// Create a new instance of the <see cref="ModelloServizioTemplateModelliServizi"/> class based on the specified <see cref="ModelloServizio"/>
        /// and with a new <see cref="PrezzoUnitario"/> value.
        /// </summary>
        /// <param name="modelloServizio">The <see cref="ModelloServizio"/> to base the new instance on.</param>
        /// <param name="prezzoUnitario">The new <see cref="Importo"/> value for the <see cref="PrezzoUnitario"/> property.</param>
        /// <returns>A new instance of the <see cref="ModelloServizioTemplateModelliServizi"/> class.</returns>
        public static ModelloServizioTemplateModelliServizi FromModello(ModelloServizio modelloServizio, Maybe<Importo> prezzoUnitario)
        {
            // Only the model's Id is read, so the template price can differ from the model's own
            // price.
            return new ModelloServizioTemplateModelliServizi(modelloServizio.Id, prezzoUnitario);
        }
    }
}
