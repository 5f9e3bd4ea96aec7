/*
 * Command handlers that change an existing work sheet: accept its jobs, soft-delete or restore it,
 * and set jobs as done or not done. Each handler opens a validation context and resolves the
 * current user's centre. It then loads the sheet and other data with BindAsync or CombineAsync,
 * which pass the values already resolved into the next lookup. Repository writes happen only
 * inside IfIsValidAsync, which is where ForceGetValue unwraps those lookup results.
 */
namespace Priberex.DmcPlus.Application.Services.CommandServices;

using CentroServizi.Domain.Model.ValueObjects;
using CentroServizi.Domain.Repositories;
using DddInfrastructure.Core;
using DddInfrastructure.Validation;
using Commands;
using CentroServizi.Domain.Model.Aggregates;

public partial class SchedaDiLavoroCommandService : ISchedaDiLavoroCommandService
{
    #region ModificaAccettazioneLavori
    public async Task ModificaAccettazioneLavoriAsync(ModificaAccettazioneLavoriSchedaDiLavoroCommand command)
    {
        using var context = this.validator.CreateContext();

        var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);

        var proprieta = await this.validator.ProprietaDaUtenteCorrenteAsync(context);

        var schedaDiLavoro = await centro.BindAsync(c => this.validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.IdSchedaDiLavoro), c));

        // CombineAsync feeds both the property and the sheet into the client lookup. Unwrap
        // flattens the nested result it returns.
        var cliente = (await proprieta.CombineAsync(schedaDiLavoro, (p, sl) => this.validator.ClienteProprietaPerIdAsync(context, sl.IdCliente, p))).Unwrap();

        // IdVeicolo is optional, so Else substitutes Identity.Empty and the lookup still runs. The
        // vehicle is only read in the non-B2C branch.
        var veicolo = (await proprieta.CombineAsync(schedaDiLavoro, (p, sl) => this.validator.VeicoloProprietaPerIdAsync(context, sl.IdVeicolo.Else(Identity.Empty), p))).Unwrap();

        var addetto = await this.validator.AddettoDaUtenteCorrenteAsync(context);

        await context.IfIsValidAsync(async () =>
        {
            var scheda = schedaDiLavoro.ForceGetValue();

            var clienteScheda = cliente.ForceGetValue();
            // For B2C sheets the client's own mobile and email are updated. Otherwise the contact
            // data goes to the vehicle's driver.
            if (scheda.TipoCliente == TipoCliente.B2C)
            {
                // Else turns a missing B2C anagrafica into Nothing. IfHasValueDoAsync then skips
                // the body, so neither the client change nor the client save happens.
                await clienteScheda.AnagraficaB2C.Else(() => new Nothing<AnagraficaClienteB2C>()).IfHasValueDoAsync(async x =>
                {
                    // The result of each Modifica call is reassigned to x, and the final value is
                    // what AggiornaB2C receives.
                    x = x.ModificaCellulare(command.CellulareCliente.ToMaybe()).ModificaEmail(Email.Parse(command.EmailCliente));

                    clienteScheda.AggiornaB2C(x);
                    await this.clienteRepository.SaveAsync(clienteScheda);
                });
            }
            else
            {
                var veicoloScheda = veicolo.ForceGetValue();

                // DoAsync runs the first lambda when the vehicle has a driver and the second when
                // it has none. Either way the vehicle is saved.
                await veicoloScheda.Driver.DoAsync(async x =>
                {
                    x = x.ModificaTelefono(command.TelefonoDriver.ToMaybe()).ModificaEmail(Email.Parse(command.EmailDriver));
                    veicoloScheda.AggiornaDriver(x);

                    await this.veicoloRepository.SaveAsync(veicoloScheda);
                }, async () =>
                {
                    // A driver created here has empty strings for both text fields and only the
                    // command's email and phone.
                    var anagraficaPersona = new AnagraficaPersona(string.Empty, string.Empty, Email.Parse(command.EmailDriver), command.TelefonoDriver.ToMaybe());
                    veicoloScheda.AggiornaDriver(anagraficaPersona);

                    await this.veicoloRepository.SaveAsync(veicoloScheda);
                });
            }

            // Acceptance is set with the current user's addetto and the signature after the client
            // or vehicle save. The sheet is saved last.
            scheda.ImpostaAccettazioneLavori(command.Firma, addetto.ForceGetValue());

            await this.schedaDiLavoroRepository.SaveAsync(scheda);
        });
    }
    #endregion
    #region CancellaSchedaDiLavoro
    public async Task CancellaSchedaDiLavoroAsync(CancellaSchedaDiLavoroCommand command)
    {
        using var context = this.validator.CreateContext();

        var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);

        var schedaDiLavoro = await centro.BindAsync(c => this.validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.Id), c));

        await context.IfIsValidAsync(async () =>
        {
            // The sheet is soft-deleted, so RipristinaSchedaDiLavoroAsync can bring it back.
            await this.schedaDiLavoroRepository.SoftDeleteAsync(schedaDiLavoro.ForceGetValue());
        });
    }
    #endregion
    #region RipristinaSchedaDiLavoro
    public async Task RipristinaSchedaDiLavoroAsync(RipristinaSchedaDiLavoroCommand command)
    {
        using var context = this.validator.CreateContext();

        var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);

        // The lookup for deleted sheets is used here, so only a sheet that is currently
        // soft-deleted can be restored.
        var schedaDiLavoro = await centro.BindAsync(c => this.validator.SchedaDiLavoroDeletedDaIdECentroAsync(context, Identity.From(command.Id), c));

        await context.IfIsValidAsync(async () =>
        {
            await this.schedaDiLavoroRepository.UnDeleteAsync(schedaDiLavoro.ForceGetValue());
        });
    }
    #endregion
    #region ModificaEseguitoLavoro
    public async Task ModificaEseguitoLavoroAsync(ModificaEseguitoLavoroCommand command)
    {
        using var context = this.validator.CreateContext();

        var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);

        var schedaDiLavoro = await centro.BindAsync(c => this.validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.IdSchedaDiLavoro), c));

        var addetto = await this.validator.AddettoDaUtenteCorrenteAsync(context);

        await context.IfIsValidAsync(async () =>
        {
            var scheda = schedaDiLavoro.ForceGetValue();

            foreach (var id in command.Ids)
            {
                // An id with no matching job gives null, and ?? turns that into Nothing, so the
                // current user is used. For example, a job assigned to addetto A is credited to A,
                // looked up within this centre, while an unassigned one is credited to the current
                // user.
                var idAddetto = scheda.Lavori.FirstOrDefault(x => x.Id == Identity.From(id))?.IdAddettoAssegnato ?? new Nothing<Identity>();
                var addettoAssegnato = await idAddetto.BindAsync(x => this.addettoRepository.AddettoCentroPerIdAsync(x, centro.ForceGetValue()));

                scheda.VariaStatoEseguitoLavoro(Identity.From(id), command.Eseguito, addettoAssegnato.Else(addetto.ForceGetValue()));
            }
            // The sheet is saved once after every id is processed. With an empty Ids list it is
            // still saved unchanged.
            await this.schedaDiLavoroRepository.SaveAsync(scheda);
        });
    }
    #endregion
    #region ModificaEseguitoLavoroAggiuntoDaTecnico
    public async Task ModificaEseguitoLavoroAggiuntoDaTecnicoAsync(ModificaEseguitoLavoroCommand command)
    {
        using var context = this.validator.CreateContext();

        var centro = await this.validator.CentroDaUtenteCorrenteAsync(context);

        var schedaDiLavoro = await centro.BindAsync(c => this.validator.SchedaDiLavoroDaIdECentroAsync(context, Identity.From(command.IdSchedaDiLavoro), c));

        var addetto = await this.validator.AddettoDaUtenteCorrenteAsync(context);

        await context.IfIsValidAsync(async () =>
        {
            var scheda = schedaDiLavoro.ForceGetValue();

            foreach (var id in command.Ids)
            {
                // This works the same as ModificaEseguitoLavoroAsync, but searches the jobs added
                // by the technician and calls their own status method.
                var idAddetto = scheda.LavoriAggiuntiDalTecnico.FirstOrDefault(x => x.Id == Identity.From(id))?.IdAddettoAssegnato ?? new Nothing<Identity>();
                var addettoAssegnato = await idAddetto.BindAsync(x => this.addettoRepository.AddettoCentroPerIdAsync(x, centro.ForceGetValue()));

                scheda.VariaStatoEseguitoLavoroAggiuntoDaTecnico(Identity.From(id), command.Eseguito, addettoAssegnato.Else(addetto.ForceGetValue()));
            }
            await this.schedaDiLavoroRepository.SaveAsync(scheda);
        });
    }
    #endregion
}
