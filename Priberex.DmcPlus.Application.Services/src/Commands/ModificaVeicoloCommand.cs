/*
 * Mutable request data for updating a vehicle, located by Id and IdCliente, with two sets of
 * contact fields (Gestore and Driver) and the vehicle's own details. Optional numbers, flags and
 * dates are nullable, so an unset value stays distinct from zero or false. NodaTime's YearMonth
 * holds dates to the month, with no day part.
 */
using NodaTime;

namespace Priberex.DmcPlus.Application.Services.Commands
{
    public class ModificaVeicoloCommand
    {
        public Guid Id { get; set; }
        public Guid IdCliente { get; set; }
        
        public string GestoreRagioneSociale { get; set; }
        public string GestoreNome { get; set; }
        public string GestoreCognome { get; set; }
        public string GestoreEmail { get; set; }
        public string GestoreTelefono { get; set; }
        public string GestoreCellulare { get; set; }

        public string DriverNome { get; set; }
        public string DriverCognome { get; set; }
        public string DriverEmail { get; set; }
        public string DriverTelefono { get; set; }

        public Guid? IdTipoAlimentazione { get; set; }
        
        /// <summary>
        /// Targa, Tipo and BulloneAntifurto start as empty strings rather than null, unlike the
        /// other text fields.
        /// </summary>
        public string Targa { get; set; } = string.Empty;
        public string Tipo { get; set; } = string.Empty;
        public string Marca { get; set; }
        public string Modello { get; set; }
        public string Motorizzazione { get; set; }
        public string NumeroTelaio { get; set; }
        public int? Cilindrata { get; set; }
        public YearMonth? DataImmatricolazione { get; set; }
        public int? KilometriPercorrenzaAnnui { get; set; }
        public int? IntervalloTagliando { get; set; }
        public YearMonth? DataProssimaRevisione { get; set; }
        public int? KilometriAttuali { get; set; }
        public bool? RichiamiPerLeInversioni { get; set; }
        public bool? ValvoleElettronicheTpms { get; set; }
        public string BulloneAntifurto { get; set; } = string.Empty;
        /// <summary>
        /// Not nullable, so when no value is given this reads as 0 rather than as absent.
        /// </summary>
        public int ConsumoPneumaticiFreni { get; set; }
    }
}
