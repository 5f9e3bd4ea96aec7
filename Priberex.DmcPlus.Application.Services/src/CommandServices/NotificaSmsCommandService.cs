/*
 * Sends an SMS notification about a work sheet that must belong to the current user's centre. The
 * centre and work-sheet lookups run against a validation context, and the notification service is
 * called only when that context is valid.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Services;

namespace Priberex.DmcPlus.Application.Services.CommandServices
{
    public class NotificaSmsCommandService : INotificaSmsCommandService
    {
        private readonly INotificaSmsService notificaSmsService;
        private readonly DmcApplicationServiceValidator validator;

        public NotificaSmsCommandService(INotificaSmsService notificaSmsService, DmcApplicationServiceValidator validator)
        {
            this.notificaSmsService = notificaSmsService;
            this.validator = validator;
        }

        public async System.Threading.Tasks.Task InviaNotificaSms(InviaNotificaSmsCommand command)
        {
            using (var context = validator.CreateContext())
            {
                // The inner await yields the centre as a Maybe. BindAsync then looks up the work
                // sheet by id within that centre, and when there is no centre the result is
                // Nothing without any sheet lookup.
                var schedaDiLavoro = await (
                    await validator.CentroDaUtenteCorrenteAsync(context)).BindAsync(async c => await validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.IdSchedaDiLavoro), c
                    )
                );
                // The notification type is parsed from its code outside the IfIsValidAsync check.
                var tipoNotifica = TipoNotificaSms.ParseCodice(command.CodiceTipoNotifica);

                await context.IfIsValidAsync(async () =>
                {
                    // ForceGetValue on the work sheet is reached only inside the validity check,
                    // and the text from the command is passed on unchanged.
                    await notificaSmsService.InviaNotificaAsync(
                        schedaDiLavoro.ForceGetValue(),
                        tipoNotifica,
                        command.Testo
                    );
                });
            }
        }
    }
}
