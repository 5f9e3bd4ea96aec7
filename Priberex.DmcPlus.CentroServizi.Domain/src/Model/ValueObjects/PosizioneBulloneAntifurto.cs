using System.Reflection;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Resources;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects
{
    /// <summary>
    /// Rappresenta una posizione del bullone antifurto
    /// </summary>
    public class PosizioneBulloneAntifurto : ValueObject<PosizioneBulloneAntifurto>
    {
        /// <summary>
        /// Posizione del bullone antifurto non applicabile
        /// </summary>
        public static PosizioneBulloneAntifurto NonApplicabile => new("-", "Non applicabile");

        /// <summary>
        /// Posizione del bullone antifurto nel cassetto portaoggetti
        /// </summary>
        public static PosizioneBulloneAntifurto CassettoPortaoggetti => new("C", "Cassetto portaoggetti");

        /// <summary>
        /// Posizione del bullone antifurto nel bagagliaio
        /// </summary>
        public static PosizioneBulloneAntifurto Bagagliaio => new("B", nameof(Resources.PosizioneBulloneAntifurto.Bagagliaio));

        /// <summary>
        /// Posizione del bullone antifurto seduto sul posto passeggero
        /// </summary>
        public static PosizioneBulloneAntifurto PostoPasseggero => new("P", "Posto passeggero");

        /// <summary>
        /// Posizione del bullone antifurto dato all'accettatore
        /// </summary>
        public static PosizioneBulloneAntifurto DatoAccettatore => new("A", "Dato all'accettatore");

        /// <summary>
        /// Posizione del bullone antifurto non definita
        /// </summary>
        public static PosizioneBulloneAntifurto Altro => new("X", nameof(Resources.PosizioneBulloneAntifurto.Altro));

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
        public PosizioneBulloneAntifurto()
        {
        }

        /// <summary>
        /// Descrizione is used as the resource key in ToString, so each description must have an
        /// entry in the PosizioneBulloneAntifurto resources or the lookup returns null.
        /// </summary>
        private PosizioneBulloneAntifurto(string codice, string descrizione)
        {
            Codice = codice;
            Descrizione = descrizione;
        }

        /// <summary>
        /// Restituisce la descrizione della posizione nel linguaggio corrente.
        /// </summary>
        /// <returns>Descrizione della posizione</returns>
        public override string ToString() => Resources.PosizioneBulloneAntifurto.ResourceManager.GetString(Descrizione)!;

        /// <summary>
        /// Restituisce la posizione del bullone antifurto dal codice
        /// </summary>
        /// <param name="codice">Codice posizione del bullone antifurto</param>
        /// <returns></returns>
        /// <exception cref="NotSupportedException"></exception>
        public static PosizioneBulloneAntifurto ParseCodice(string codice)
        {
            // "-" stands for not applicable and is matched exactly; any other code not listed
            // below is rejected.
            if (codice.Equals(NonApplicabile.Codice, StringComparison.InvariantCultureIgnoreCase)) return NonApplicabile;
            // Letter codes are compared ignoring case, so "c" and "C" both return
            // CassettoPortaoggetti.
            if (codice.Equals(CassettoPortaoggetti.Codice, StringComparison.InvariantCultureIgnoreCase)) return CassettoPortaoggetti;
            if (codice.Equals(Bagagliaio.Codice, StringComparison.InvariantCultureIgnoreCase)) return Bagagliaio;
            if (codice.Equals(PostoPasseggero.Codice, StringComparison.InvariantCultureIgnoreCase)) return PostoPasseggero;
            if (codice.Equals(DatoAccettatore.Codice, StringComparison.InvariantCultureIgnoreCase)) return DatoAccettatore;
            // X is the code for Altro, and it differs from the "-" code used for NonApplicabile.
            if (codice.Equals(Altro.Codice, StringComparison.InvariantCultureIgnoreCase)) return Altro;

            // Every code not listed above is rejected, including an empty string.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Ritorna il codice come proprietà per identificarle
        /// </summary>
        /// <returns></returns>
        protected override Func<PropertyInfo, bool> FilterComparisonProperties() => pi => pi.Name == nameof(Codice);
    }
}
