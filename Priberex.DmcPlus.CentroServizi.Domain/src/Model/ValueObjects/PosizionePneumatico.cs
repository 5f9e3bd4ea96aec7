using System.Reflection;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Resources;

// ReSharper disable once CheckNamespace
namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects
{
    /// <summary>
    /// Rappresenta una posizione del pneumatico
    /// </summary>
    public class PosizionePneumatico : ValueObject<PosizionePneumatico>
    {
        #region Valori possibili

        /// <summary>
        /// Filled in the static constructor from the public static properties, so a new position is
        /// picked up only if it is exposed as a public static property of this type.
        /// </summary>
        private static readonly IEnumerable<PosizionePneumatico> valoriPossibili = Enumerable.Empty<PosizionePneumatico>();

        //mi serve in più punti quasi come un filtro, meglio lasciarlo a parte
        private static readonly IEnumerable<PosizionePneumatico> posizioniAnteriori =
            new List<PosizionePneumatico>
            {
                Anteriore, AnterioreDestro, AnterioreSinistro
            };

        //mi serve in più punti quasi come un filtro, meglio lasciarlo a parte
        private static readonly IEnumerable<PosizionePneumatico> posizioniPosteriori =
            new List<PosizionePneumatico>
            {
                Posteriore, PosterioreDestro, PosterioreSinistro, PosterioreDestroEsterno, PosterioreDestroInterno, PosterioreSinistroEsterno, PosterioreSinistroInterno
            };

        /// <summary>
        /// Static field initializers run before this body, so the front and rear lists are already
        /// built when valoriPossibili is filled.
        /// </summary>
        static PosizionePneumatico()
        {
            // The field starts empty, so this guard is always true on the single run of the static
            // constructor.
            if(!valoriPossibili.Any())
            {
                // Select is deferred, so each enumeration of valoriPossibili calls every getter
                // again and gets new instances; lookups still work because equality compares only
                // Codice.
                valoriPossibili = typeof(PosizionePneumatico).GetProperties(BindingFlags.Static | BindingFlags.Public)
                                                             .Where(p => p.PropertyType == typeof(PosizionePneumatico))
                                                             .ToList().Select(p => p.GetValue(null) as PosizionePneumatico)!;
            }
        }

        // Abbiamo raggruppato le posizioni in 3 raggruppamenti:

        /// <summary>
        /// Le posizioni delle ruote valide sulle moto
        /// </summary>
        public static PosizionePneumatico Anteriore => new ("A","Anteriore", 11, new[]{TipoVeicolo.Moto});  // NOSONAR - Le posizioni devono restare generali.

        /// <summary>
        /// Le posizioni delle ruote valide sulle moto
        /// </summary>
        public static PosizionePneumatico Posteriore => new ("P","Posteriore", 12, new[]{TipoVeicolo.Moto});  // NOSONAR - Le posizioni devono restare generali.

        /// <summary>
        /// Le posizioni delle ruote validi sulle auto o trasporto leggero
        /// </summary>
        public static PosizionePneumatico AnterioreSinistro => new ("AS","Anteriore sinistro", 1, new[]{TipoVeicolo.Auto, TipoVeicolo.TrasportoLeggero});  // NOSONAR - Le posizioni devono restare generali.

        /// <summary>
        /// Le posizioni delle ruote validi sulle auto o trasporto leggero
        /// </summary>
        public static PosizionePneumatico AnterioreDestro => new ("AD","Anteriore destro", 2, new[]{TipoVeicolo.Auto, TipoVeicolo.TrasportoLeggero});  // NOSONAR - Le posizioni devono restare generali.

        /// <summary>
        /// Le posizioni delle ruote valide sulle auto
        /// </summary>
        public static PosizionePneumatico PosterioreSinistro => new ("PS","Posteriore sinistro", 3, new[]{TipoVeicolo.Auto});  // NOSONAR - Le posizioni devono restare generali.

        /// <summary>
        /// Le posizioni delle ruote valide sulle auto
        /// </summary>
        public static PosizionePneumatico PosterioreDestro => new ("PD","Posteriore destro", 4, new[]{TipoVeicolo.Auto});  // NOSONAR - Le posizioni devono restare generali.

        /// <summary>
        /// Le posizioni delle ruote validi sul trasporto leggero
        /// </summary>
        public static PosizionePneumatico PosterioreSinistroEsterno => new ("PSE","Posteriore sinistro esterno", 21, new[]{TipoVeicolo.TrasportoLeggero});  // NOSONAR - Le posizioni devono restare generali.

        /// <summary>
        /// Le posizioni delle ruote validi sul trasporto leggero
        /// </summary>
        public static PosizionePneumatico PosterioreSinistroInterno => new ("PSI","Posteriore sinistro interno", 22, new[]{TipoVeicolo.TrasportoLeggero});  // NOSONAR - Le posizioni devono restare generali.

        /// <summary>
        /// Le posizioni delle ruote validi sul trasporto leggero
        /// </summary>
        public static PosizionePneumatico PosterioreDestroInterno => new ("PDI","Posteriore destro interno", 23, new[]{TipoVeicolo.TrasportoLeggero});  // NOSONAR - Le posizioni devono restare generali.

        /// <summary>
        /// Le posizioni delle ruote validi sul trasporto leggero
        /// </summary>
        public static PosizionePneumatico PosterioreDestroEsterno => new ("PDE","Posteriore destro esterno", 24, new[]{TipoVeicolo.TrasportoLeggero});  // NOSONAR - Le posizioni devono restare generali.
        #endregion

        /// <summary>
        /// Ordinamento della visualizzazione della posizione
        /// </summary>
        [JsonInclude] public int Ordinamento { get; private set; }

        /// <summary>
        /// Codice della posizione
        /// </summary>
        [JsonInclude]  public string Codice { get; private set; } = string.Empty;

        /// <summary>
        /// Descrizione della posizione
        /// </summary>
        [JsonInclude] public string Descrizione { get; private set; } = string.Empty;

        /// <summary>
        /// Tipologie di veicoli per i quali è possibile impostare la posizione
        /// </summary>
        [JsonInclude] public IEnumerable<TipoVeicolo> TipiVeicoloConsentiti { get; private set; } = Enumerable.Empty<TipoVeicolo>();

        /// <summary>
        /// Per motivi tecnici è necessario dichiarare il costruttore senza parametri se non se ne definisce nessuno
        /// </summary>
        [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
        public PosizionePneumatico()
        {}

        /// <summary>
        /// Ordinamento decides display order; for example the car positions use 1 to 4, the
        /// motorcycle ones 11 and 12, and light transport rear positions 21 to 24.
        /// </summary>
        private PosizionePneumatico(string codice, string descrizione, int ordinamento, IEnumerable<TipoVeicolo> tipiVeicoloConsentiti)
        {
            Codice = codice;
            Descrizione = descrizione;
            Ordinamento = ordinamento;
            TipiVeicoloConsentiti = tipiVeicoloConsentiti;
        }

        /// <summary>
        /// Restituisce la descrizione della posizione nel linguaggio corrente.
        /// </summary>
        /// <returns>Descrizione della posizione</returns>
        public override string ToString() => Resources.PosizionePneumatico.ResourceManager.GetString(Descrizione)!;

        /// <summary>
        /// Restituisce le posizioni consentite per il tipo di veicolo
        /// </summary>
        /// <param name="tipoVeicolo">Tipo di veicolo</param>
        /// <returns>Lista di posizioni disponibili</returns>
        public static IEnumerable<PosizionePneumatico> ValoriPossibiliPerTipoVeicolo(TipoVeicolo tipoVeicolo)
        {
            // An Auto returns AS, AD, PS and PD; a Moto returns only A and P.
            return valoriPossibili.Where(x => x.TipiVeicoloConsentiti.Contains(tipoVeicolo));
        }

        /// <summary>
        /// Restituisce le posizioni delle ruote anteriori
        /// </summary>
        /// <returns>Lista di posizioni disponibili</returns>
        public static IEnumerable<PosizionePneumatico> PosizioniAnteriori()
        {
            return posizioniAnteriori;
        }

        /// <summary>
        /// Restituisce le posizioni delle ruote posteriori
        /// </summary>
        /// <returns>Lista di posizioni disponibili</returns>
        public static IEnumerable<PosizionePneumatico> PosizioniPosteriori()
        {
            return posizioniPosteriori;
        }

        /// <summary>
        /// Restituisce il codice di posizione del pneumatico
        /// </summary>
        /// <param name="codice">Codice posizione del pneumatico</param>
        /// <returns>L'istanza corretta</returns>
        /// <exception cref="NotSupportedException"></exception>
        public static PosizionePneumatico ParseCodice(string codice)
        {
            // Both A and AS exist, but matching is on the whole code, so "a" returns only
            // Anteriore.
            return valoriPossibili.FirstOrDefault(x => x.Codice.Equals(codice, StringComparison.InvariantCultureIgnoreCase)) ??
                   throw new NotSupportedException();
        }

        /// <inheritdoc cref="ParseCodice" />
        /// <summary>
        /// Restituisce la posizione ruota partendo dal codice fornito.
        /// </summary>
        /// <param name="codice"></param>
        /// <returns></returns>
        public static Maybe<PosizionePneumatico> ParseFromNullable(string codice)
        {
            // Blank or whitespace codes give Nothing; a code that is not blank but unknown still
            // throws from ParseCodice.
            if (string.IsNullOrWhiteSpace(codice)) return new Nothing<PosizionePneumatico>();

            return ParseCodice(codice).ToMaybe();
        }

        /// <summary>
        /// Ritorna il codice come proprietà per identificarle
        /// </summary>
        /// <returns></returns>
        protected override Func<PropertyInfo, bool> FilterComparisonProperties() => pi => pi.Name == nameof(Codice);
    }
}
