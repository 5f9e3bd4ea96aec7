/*
 * Creates, edits and removes signature-capture device aggregates. Creation goes through a
 * validation context: the factory builds the device for the current user's centre from the
 * command's name and password, the device is saved, and its Guid is returned. Edit and delete look
 * the device up by Id and act only when it is found, without using the validator.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

public class DispositivoAcquisizioneFirmaCommandService : IDispositivoAcquisizioneFirmaCommandService
{
    private readonly DmcApplicationServiceValidator validator;
    private readonly IDispositivoAcquisizioneFirmaRepository dispositivoAcquisizioneFirmaRepository;
    private readonly IDispositivoAcquisizioneFirmaFactory dispositivoAcquisizioneFirmaFactory;

    public DispositivoAcquisizioneFirmaCommandService(
        DmcApplicationServiceValidator validator,
        IDispositivoAcquisizioneFirmaRepository dispositivoAcquisizioneFirmaRepository,
        IDispositivoAcquisizioneFirmaFactory dispositivoAcquisizioneFirmaFactory)
    {
        this.validator = validator;
        this.dispositivoAcquisizioneFirmaRepository = dispositivoAcquisizioneFirmaRepository;
        this.dispositivoAcquisizioneFirmaFactory = dispositivoAcquisizioneFirmaFactory;
    }

    public async Task<Guid> CreaDispositivoAcquisizioneFirma(CreaDispositivoAcquisizioneFirmaCommand command)
    {
        using var context = this.validator.CreateContext();

        var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);

        // The Guid returned is the value produced inside the IfIsValidAsync block, read from the
        // new aggregate's Id after SaveAsync.
        return await context.IfIsValidAsync(async () =>
        {
            var dispositivoAcquisizioneFirma =
                this.dispositivoAcquisizioneFirmaFactory.Crea(centro.ForceGetValue(), command.Nome,
                    command.Password);

            await this.dispositivoAcquisizioneFirmaRepository.SaveAsync(dispositivoAcquisizioneFirma);

            return dispositivoAcquisizioneFirma.Id.Value;
        });
    }

    /// <summary>
    /// An Id with no matching device makes the call do nothing; otherwise the name and then the
    /// password are updated on the same aggregate, which is saved once.
    /// </summary>
    public async Task ModificaDispositivoAcquisizioneFirma(ModificaDispositivoAcquisizioneFirmaCommand command) =>
        await (await this.dispositivoAcquisizioneFirmaRepository.FindAsync(Identity.From(command.Id)))
            .IfHasValueDoAsync(async x =>
            {
                x.ModificaNome(command.Nome);
                x.ModificaPassword(command.Password);

                await this.dispositivoAcquisizioneFirmaRepository.SaveAsync(x);
            });

    /// <summary>
    /// Removal likewise happens only when the lookup finds a device.
    /// </summary>
    public async Task EliminaDispositivoAcquisizioneFirma(EliminaDispositivoAcquisizioneFirmaCommand command) =>
        await (await this.dispositivoAcquisizioneFirmaRepository.FindAsync(Identity.From(command.Id)))
            .IfHasValueDoAsync(async x => await this.dispositivoAcquisizioneFirmaRepository.RemoveAsync(x));
}
