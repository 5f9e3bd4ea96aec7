namespace Priberex.DmcPlus.Application.Services.Commands;

/// <summary>
/// Enum per identificare il tipo di operazione effettuata.
/// </summary>
public enum OperazioneEffettuata
{
    /// <summary>
    /// Creazione di un nuovo elemento.
    /// </summary>
    Creazione,

    /// <summary>
    /// Aggiornamento di un elemento esistente.
    /// </summary>
    Aggiornamento,

    /// <summary>
    /// Cancellazione di un elemento.
    /// </summary>
    Cancellazione,

    /// <summary>
    /// Operazione non consentita.
    /// </summary>
    OperazioneNonConsentita,

    /// <summary>
    /// L'elemento su cui si sta cercando di effettuare l'operazione non è stato trovato.
    /// </summary>
    EntitaNonTrovata,

    /// <summary>
    /// Fallimento del controllo di versione durante l'aggiornamento.
    /// </summary>
    ControlloVersioneFallito
}
