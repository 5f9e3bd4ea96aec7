/*
 * Flat settable input with no logic; NodaTime supplies YearMonth for two dates.
 */
using NodaTime;

namespace Priberex.DmcPlus.Application.Services.Commands;

public class CreaVeicoloCommand
{
    /// <summary>
    /// Non-nullable Guid, so an unset IdCliente cannot be detected by a null check.
    /// </summary>
    public Guid IdCliente { get; set; }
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
    /// <summary>
    /// Targa, like Tipo and BulloneAntifurto, defaults to an empty string rather than null.
    /// </summary>
    public string Targa { get; set; } = string.Empty;
    public Guid? IdTipoAlimentazione { get; set; }
    public string Tipo { get; set; } = string.Empty;
    public string? Marca { get; set; }
    public string? Modello { get; set; }
    public string? Motorizzazione { get; set; }
    public string? NumeroTelaio { get; set; }
    public int? Cilindrata { get; set; }
    /// <summary>
    /// YearMonth keeps only year and month, with no day or time.
    /// </summary>
    public YearMonth? DataImmatricolazione { get; set; }
    public int? KilometriPercorrenzaAnnui { get; set; }
    public int? IntervalloTagliando { get; set; }
    public YearMonth? DataProssimaRevisione { get; set; }
    public int? KilometriAttuali { get; set; }
    /// <summary>
    /// Nullable bools keep unset apart from false.
    /// </summary>
    public bool? RichiamiPerLeInversioni { get; set; }
    public bool? ValvoleElettronicheTpms { get; set; }
    /// <summary>
    /// Plain int: unset reads 0, same as an explicit 0.
    /// </summary>
    public int ConsumoPneumaticiFreni { get; set; }
    public string BulloneAntifurto { get; set; } = string.Empty;
}
