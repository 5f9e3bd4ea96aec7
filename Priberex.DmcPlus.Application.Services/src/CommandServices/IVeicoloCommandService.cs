/*
 * Declares the asynchronous vehicle write operations, each taking a single command object.
 * Create-or-update, delete and aggregate report a RisultatoOperazione. Plain creation returns the
 * new Guid, while the duplicate-checking variants return their own result types.
 */
using Priberex.DmcPlus.Application.Services.Commands;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

public interface IVeicoloCommandService
{
    Task<RisultatoOperazione> CreaAggiornaVeicoloAsync(CreaModificaVeicoloCommand command);

    Task<RisultatoOperazione> CancellaVeicoloAsync(EliminaVeicoloCommand command);

    Task<RisultatoOperazione> AggregaVeicoloAsync(AggregazioneVeicoloCommand veicolo);

    Task ModificaVeicoloAsync(ModificaVeicoloCommand command);

    Task<Guid> CreaVeicoloAsync(CreaVeicoloCommand command);

    Task CambiaProprietarioAsync(CambiaProprietarioVeicoloCommand command);

    /// <summary>
    /// Takes the same CreaVeicoloCommand as CreaVeicoloAsync but returns a
    /// RisultatoCreazioneVeicolo instead of a bare Guid.
    /// </summary>
    Task<RisultatoCreazioneVeicolo> CreaVeicoloConControlloDuplicazioneAsync(CreaVeicoloCommand command);
    
    /// <summary>
    /// Takes the same command as ModificaVeicoloAsync, but returns a RisultatoModificaVeicolo where
    /// that method returns only a Task.
    /// </summary>
    Task<RisultatoModificaVeicolo> ModificaVeicoloConControlloDuplicazioneAsync(ModificaVeicoloCommand command);
}
