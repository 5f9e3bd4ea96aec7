using System.Reflection;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects
{
    /// <summary>
    /// Rappresenta le possibili posizioni di una lampada.
    /// </summary>
    public class PosizioneLampada : ValueObject<PosizioneLampada>
    {
        /// <summary>
        /// Posizione anteriore sinnistra
        /// </summary>
        public static PosizioneLampada AnterioreSinistro => new("AS","Anteriore sinistro");
         
        /// <summary>
        /// Posizione anteriore destro
        /// </summary>
        public static PosizioneLampada AnterioreDestro => new("AD","Anteriore destro");

        /// <summary>
        /// Posizione Posteriore sinistra
        /// </summary>
        public static PosizioneLampada PosterioreSinistro => new("PS","Posteriore sinistro");

        /// <summary>
        /// Posizione Posteriore destro
        /// </summary>
        public static PosizioneLampada PosterioreDestro => new("PD","Posteriore destro");

        /// <summary>
        /// Posizione laterale sinistra
        /// </summary>
        public static PosizioneLampada LateraleSinistro => new("LS","Laterale sinistro");

        /// <summary>
        /// Posizione laterale destra
        /// </summary>
        public static PosizioneLampada LateraleDestro => new("LD","Laterale destro");

        /// <summary>
        /// Posizione centrale
        /// </summary>
        public static PosizioneLampada Centrale => new("C", "Centrale");

        /// <summary>
        /// Codice della posizione
        /// </summary>
        [JsonInclude]  public string Codice { get; private set; } = string.Empty;

        /// <summary>
        /// Descrizione della posizione
        /// </summary>
        [JsonInclude] public string Descrizione { get; private set; } = string.Empty;

        /// <summary>
        /// Per motivi tecnici è necessario dichiarare il costruttore senza parametri se non se ne definisce nessuno
        /// </summary>
        [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
        public PosizioneLampada()
        {
        }

        /// <summary>
        /// Descrizione is the resource key used by ToString, so every description here needs a
        /// matching entry in the PosizioneLampada resources.
        /// </summary>
        private PosizioneLampada(string codice, string descrizione)
        {
            Codice = codice;
            Descrizione = descrizione;
        }

        /// <summary>
        /// Restituisce la descrizione del valore nel linguaggio corrente.
        /// </summary>
        /// <returns>Descrizione della posizione</returns>
        public override string ToString() => Resources.PosizioneLampada.ResourceManager.GetString(Descrizione)!;

        /// <summary>
        /// Restituisce il codice di posizione della lampada
        /// </summary>
        /// <param name="codice">Codice posizione della lampada</param>
        /// <returns></returns>
        /// <exception cref="NotSupportedException"></exception>
        public static PosizioneLampada ParseCodice(string codice)
        {
            // The single-letter code "C" cannot clash with the two-letter codes, so the order of
            // these checks does not change the result.
            if(codice.Equals(AnterioreSinistro.Codice, StringComparison.InvariantCultureIgnoreCase))
            {
                return AnterioreSinistro;
            }
            if(codice.Equals(AnterioreDestro.Codice, StringComparison.InvariantCultureIgnoreCase))
            {
                return AnterioreDestro;
            }
            if(codice.Equals(PosterioreSinistro.Codice, StringComparison.InvariantCultureIgnoreCase))
            {
                return PosterioreSinistro;
            }
            if(codice.Equals(PosterioreDestro.Codice, StringComparison.InvariantCultureIgnoreCase))
            {
                return PosterioreDestro;
            }
            if(codice.Equals(LateraleSinistro.Codice, StringComparison.InvariantCultureIgnoreCase))
            {
                return LateraleSinistro;
            }
            if(codice.Equals(LateraleDestro.Codice, StringComparison.InvariantCultureIgnoreCase))
            {
                return LateraleDestro;
            }
            if(codice.Equals(Centrale.Codice, StringComparison.InvariantCultureIgnoreCase))
            {
                return Centrale;
            }

            // Any code outside the seven listed, including an empty string, is rejected.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Ritorna il codice come proprietà per identificarle
        /// </summary>
        /// <returns></returns>
        protected override Func<PropertyInfo, bool> FilterComparisonProperties() => pi => pi.Name == nameof(Codice);
    }
}
