/*
 * Mutable read model that gathers a vehicle's identity, its client's contact data, optional
 * Gestore and Driver contacts, and technical and maintenance data into one object with no
 * behaviour of its own.
 */
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class DettaglioVeicolo
{
    public Guid Id { get; set; }
    /// <summary>
    /// Non-nullable strings start as empty strings, so a new instance never returns null for them.
    /// The Gestore, Driver and technical fields are nullable and stay null until assigned.
    /// </summary>
    public string Targa { get; set; } = string.Empty;
    public string Tipo { get; set; } = string.Empty;
    public Guid IdCliente { get; set; }
    public string DenominazioneCliente { get; set; } = string.Empty;
    public string CellulareCliente { get; set; } = string.Empty;
    public string EmailCliente { get; set; } = string.Empty;
    public string TipoCliente { get; set; } = string.Empty;
    public string? GestoreRagioneSociale { get; set; }
    public string? GestoreNome { get; set; }
    public string? GestoreCognome { get; set; }
    public string? GestoreEmail { get; set; }
    public string? GestoreTelefono { get; set; }
    public string? GestoreCellulare { get; set; }
    public string? DriverNome { get; set; }
    public string? DriverCognome { get; set; }
    public string? DriverEmail { get; set; }
    public string? DriverTelefono { get; set; }
    public Guid? IdTipoAlimentazione { get; set; }
    public string? Marca { get; set; }
    public string? Modello { get; set; }
    public string? Motorizzazione { get; set; }
    public string? NumeroTelaio { get; set; }
    public int? Cilindrata { get; set; }
    /// <summary>
    /// NodaTime's YearMonth holds only a year and a month, so these two dates cannot carry a day or
    /// a time.
    /// </summary>
    public YearMonth? DataImmatricolazione { get; set; }
    public int? KilometriPercorrenzaAnnui { get; set; }
    public int? KilometriPercorrenzaAnnuiSuggeriti { get; set; }
    public int? IntervalloTagliando { get; set; }
    /// <summary>
    /// BulloneAntifurto is a non-nullable string that defaults to empty, unlike the nullable
    /// technical fields around it.
    /// </summary>
    public string BulloneAntifurto { get; set; } = string.Empty;
    public YearMonth? DataProssimaRevisione { get; set; }
    public int? KilometriAttuali { get; set; }
    public bool? RichiamiPerLeInversioni { get; set; }
    public bool? ValvoleElettronicheTpms { get; set; }
    /// <summary>
    /// Non-nullable int, so it defaults to 0, and an unset value cannot be told apart from an
    /// explicit 0.
    /// </summary>
    public int ConsumoPneumaticiFreni { get; set; }
}
