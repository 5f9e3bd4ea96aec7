/*
 * Creates and modifies client-vehicle records in separate B2C and B2B variants; the create calls
 * return the new Guid, while the modify calls return nothing.
 */
using Priberex.DmcPlus.Application.Services.Commands;


namespace Priberex.DmcPlus.Application.Services.CommandServices;

public interface IClienteVeicoloCommandService
{
    Task<Guid> CreaClienteVeicoloB2CAsync(CreaClienteVeicoloB2CCommand command);

    Task<Guid> CreaClienteVeicoloB2BAsync(CreaClienteVeicoloB2BCommand command);

    Task ModificaClienteVeicoloB2CAsync(ModificaClienteVeicoloB2CCommand command);   
    
    Task ModificaClienteVeicoloB2BAsync(ModificaClienteVeicoloB2BCommand command);
}
