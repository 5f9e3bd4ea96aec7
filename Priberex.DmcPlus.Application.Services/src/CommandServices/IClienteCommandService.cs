using Priberex.DmcPlus.Application.Services.Commands;
using System;


namespace Priberex.DmcPlus.Application.Services.CommandServices;

/// <summary>
/// Customer operations. Each B2C and B2B create or update has a plain variant and a variant that
/// checks for duplicates. The duplicate-checked variants return a result object instead of a bare
/// id or nothing.
/// </summary>
public interface IClienteCommandService
{
    /// <summary>
    /// Crea o aggiorna un <see cref="Cliente"/> con i valori forniti
    /// </summary>
    /// <param name="command">Il comando atto alla creazione o all'aggiornamento del cliente</param>
    Task<RisultatoOperazione> CreaAggiornaClienteAsync(CreaModificaClienteCommand command);

    /// <summary>
    /// Cancella un <see cref="Cliente"/> con i valori forniti
    /// </summary>
    /// <param name="command">Il comando atto alla cancellazione del cliente</param>
    Task<RisultatoOperazione> CancellaClienteAsync(EliminaClienteCommand command);

    /// <summary>
    /// Aggrega un <see cref="Cliente"/> con i valori forniti
    /// </summary>
    /// <param name="command">Il comando atto alla aggregazione del cliente</param>
    Task<RisultatoOperazione> AggregaClienteAsync(AggregazioneClienteCommand command);

    /// <summary>
    /// Crea o modifica un <see cref="Cliente"/> B2C
    /// </summary>
    /// <param name="command">Il comando per la creazione di un cliente B2C</param>
    Task<System.Guid> CreaClienteB2CAsync(CreaClienteB2CCommand command);

    /// <summary>
    /// Crea o modifica un <see cref="Cliente"/> B2C
    /// </summary>
    /// <param name="command">Il comando per la creazione di un cliente B2C</param>
    Task<RisultatoCreazioneCliente> CreaClienteB2CConControlloDuplicazioneAsync(CreaClienteB2CCommand command);

    /// <summary>
    /// Esegue l'aggiornamento di un <see cref="Cliente"/> B2C
    /// </summary>
    /// <param name="command">Il comando per la modifica dei dati del cliente B2C</param>
    Task ModificaClienteB2CAsync(ModificaClienteB2CCommand command);  
    
    /// <summary>
    /// Esegue l'aggiornamento di un <see cref="Cliente"/> B2C
    /// </summary>
    /// <param name="command">Il comando per la modifica dei dati del cliente B2C</param>
    Task<RisultatoModificaCliente> ModificaClienteB2CConControlloDuplicazioneAsync(ModificaClienteB2CCommand command);

    /// <summary>
    /// Crea o modifica un <see cref="Cliente"/> B2B
    /// </summary>
    /// <param name="command">Il comando per la creazione di un cliente B2B</param>
    Task<System.Guid> CreaClienteB2BAsync(CreaClienteB2BCommand command);

    /// <summary>
    /// Crea o modifica un <see cref="Cliente"/> B2B
    /// </summary>
    /// <param name="command">Il comando per la creazione di un cliente B2B</param>
    Task<RisultatoCreazioneCliente> CreaClienteB2BConControlloDuplicazioneAsync(CreaClienteB2BCommand command);

    /// <summary>
    /// Esegue l'aggiornamento di un <see cref="Cliente"/> B2B
    /// </summary>
    /// <param name="command">Il comando per la modifica dei dati del cliente B2B</param>
    Task ModificaClienteB2BAsync(ModificaClienteB2BCommand command);   
    
        /// <summary>
    /// Esegue l'aggiornamento di un <see cref="Cliente"/> B2B
    /// </summary>
    /// <param name="command">Il comando per la modifica dei dati del cliente B2B</param>
    Task<RisultatoModificaCliente> ModificaClienteB2BConControlloDuplicazioneAsync(ModificaClienteB2BCommand command);
}
