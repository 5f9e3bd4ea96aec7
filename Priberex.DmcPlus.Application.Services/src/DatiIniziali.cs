/*
 * Prepares a database at startup: the schema comes first, then each group of initial data is
 * checked and filled on its own. The system configuration group saves its three global templates
 * before the configuration that takes them. Check models and fuel types are added one code at a
 * time, while tyre brands are added only when there are none at all. A second run adds only what
 * is still missing.
 */
using System.Globalization;
using Microsoft.Extensions.DependencyInjection;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

namespace Priberex.DmcPlus.Application.Services;

/// <summary>
/// Creates the schema (tables and views) and, only when missing, the data the jobs read and no job creates:
/// the system configuration with its master check templates, the system check models for tyres, brakes and
/// lamps, the tyre brands and the fuel types.
/// </summary>
public static class DatiIniziali
{
    public static async Task CreaSchemaEDatiInizialiAsync(this IServiceProvider services)
    {
        // The schema must exist before any repository below queries it.
        await services.GetRequiredService<CentroServiziDbContext>().CreaSchemaAsync();

        var configurazioneSistemaRepository = services.GetRequiredService<IConfigurazioneSistemaRepository>();
        // The templates are created only together with a missing configuration. If the
        // configuration exists but a template is gone, nothing is recreated here.
        if ((await configurazioneSistemaRepository.ConfigurazioneSistemaAsync()).IsNothing)
        {
            var templateFactory = services.GetRequiredService<ITemplateMasterCheckFactory>();
            var templateRepository = services.GetRequiredService<ITemplateMasterCheckRepository>();
            var predefinito = templateFactory.CreaGlobale(CodiceTemplateMasterCheck.Parse("STD"), "Standard");
            var light = templateFactory.CreaGlobale(CodiceTemplateMasterCheck.Parse("LIGHT"), "Versione light");
            var lightProblemi = templateFactory.CreaGlobale(CodiceTemplateMasterCheck.Parse("LIGHTPR"), "Versione light con problemi");
            foreach (var template in new[] { predefinito, light, lightProblemi })
                await templateRepository.SaveAsync(template);

            var configurazione = services.GetRequiredService<IConfigurazioneSistemaFactory>()
                .Crea(CultureInfo.GetCultureInfo("it-IT"), predefinito, light, lightProblemi);
            // Each entry pairs a notification type with the job sheet states listed for it.
            configurazione.ImpostaConfigurazioniNotificheSms(new[]
            {
                new ConfigurazioneSistemaNotificaSms(TipoNotificaSms.AvvisoAnomalie, 1,
                    new[] { StatoSchedaDiLavoro.InSvolgimento, StatoSchedaDiLavoro.LavoriAddizionali }, false),
                new ConfigurazioneSistemaNotificaSms(TipoNotificaSms.AvvisoTermineLavori, 1,
                    new[] { StatoSchedaDiLavoro.InConsegna, StatoSchedaDiLavoro.Terminata }, true),
                new ConfigurazioneSistemaNotificaSms(TipoNotificaSms.RingraziamentoVisita, 1,
                    new[] { StatoSchedaDiLavoro.Terminata }, true)
            });
            configurazione.ImpostaConfigurazioneMacroNotificheSms(new ConfigurazioneMacro(new List<Macro> { Macro.Targa, Macro.LinkMasterCheck }, "[{0}]"));
            // The size argument evaluates to 10 * 1024 * 1024 = 10,485,760.
            configurazione.ImpostaConfigurazioneFile(new ConfigurazioneFile(new List<string> { ".jpg", ".jpeg", ".png", ".pdf" }, 10 * 1024 * 1024, 5));
            await configurazioneSistemaRepository.SaveAsync(configurazione);
        }

        var modelloControlloRepository = services.GetRequiredService<IModelloControlloMasterCheckRepository>();
        var modelloControlloFactory = services.GetRequiredService<IModelloControlloMasterCheckFactory>();
        // Each code is paired with the factory method for it, and that method is called only when
        // its code is missing.
        foreach (var (codice, crea) in new (string, Func<Task<ModelloControlloMasterCheck>>)[]
                 {
                     ("PNEUMATICI", modelloControlloFactory.ControlloPneumaticiAsync),
                     ("FRENI", modelloControlloFactory.ControlloFreniAsync),
                     ("LAMPADE", modelloControlloFactory.ControlloLampadeAsync)
                 })
        {
            // This repository's FindByCodice yields null for a missing code, unlike the Maybe
            // returned by the fuel type lookup below.
            if (await modelloControlloRepository.FindByCodice(codice) is null)
                await modelloControlloRepository.SaveAsync(await crea());
        }

        var marcaPneumaticoRepository = services.GetRequiredService<IMarcaPneumaticoRepository>();
        // All or nothing: a single existing brand stops the whole list from being added.
        if (!(await marcaPneumaticoRepository.FindAll()).Any())
        {
            var marcaPneumaticoFactory = services.GetRequiredService<IMarcaPneumaticoFactory>();
            foreach (var marca in new[] { "Altro", "Bridgestone", "Continental", "Goodyear", "Michelin", "Pirelli" })
                await marcaPneumaticoRepository.SaveAsync(marcaPneumaticoFactory.Crea(marca));
        }

        var tipoAlimentazioneRepository = services.GetRequiredService<ITipoAlimentazioneRepository>();
        var tipoAlimentazioneFactory = services.GetRequiredService<ITipoAlimentazioneFactory>();
        var ordine = 0;
        foreach (var (codice, descrizione) in new[] { ("BENZINA", "Benzina"), ("DIESEL", "Diesel"), ("GPL", "GPL"),
                     ("METANO", "Metano"), ("IBRIDO", "Ibrido"), ("ELETTRICO", "Elettrico") })
        {
            // The counter goes up before the existence check, so each fuel type keeps its place in
            // the list even when some are skipped. BENZINA gets 1 and ELETTRICO gets 6; if only
            // GPL is missing, it is created with 3.
            ordine++;
            if ((await tipoAlimentazioneRepository.FindByCodice(codice)).IsNothing)
                await tipoAlimentazioneRepository.SaveAsync(tipoAlimentazioneFactory.Crea(codice, descrizione, ordine));
        }
    }
}
