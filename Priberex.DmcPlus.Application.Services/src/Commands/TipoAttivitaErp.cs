namespace Priberex.DmcPlus.Application.Services.Commands;

/// <summary>
/// Enum che indica le tipologie di attività ERP applicabili a una scheda di lavoro.
/// Può rappresentare sia un singolo stato che una combinazione (Flags)
/// </summary>
[Flags]
public enum TipoAttivitaErp
{
    /// <summary>
    /// Nessuno
    /// </summary>
    Nessuna = 0,
    
    /// <summary>
    /// Deposito
    /// </summary>
    Deposito = 1,

    /// <summary>
    /// Montaggio effettuato in officina per cliente
    /// </summary>
    MontaggioVenduto = 2,

    /// <summary>
    /// Montaggio effettuato in officina per magazzino (pneumatici presi a deposito)
    /// </summary>
    MontaggioDeposito = 4,

    /// <summary>
    /// Montaggio: modalità non indicata (non noto se per cliente o deposito)
    /// </summary>
    MontaggioNonDefinito = 8,

    /// <summary>
    ///  Cambio stagionale per pneumatici venduti
    /// </summary>
    CambioStagionaleVenduto = 16,

    /// <summary>
    /// Cambio stagionale per pneumatici a deposito
    /// </summary>
    CambioStagionaleDeposito = 32,

    /// <summary>
    /// Cambio stagionale: modalità non indicata (non noto se per cliente o deposito)
    /// </summary>
    CambioStagionaleNonDefinito = 64
}
