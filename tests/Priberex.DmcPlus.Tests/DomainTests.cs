/*
 * Unit tests of domain rules run without a database. Each test builds aggregates through the
 * domain's factories (helpers Centro, Cliente, Template and Sistema), wires services to small
 * in-memory repositories derived from Archivio, and checks one rule: the SMS configurations on a
 * new scheda, version checking, salted hashing, the SMS send limit and allowed state, and the
 * choice of default template. The repositories keep aggregates in a list; members that no test
 * reaches throw NotSupportedException, so a service that starts calling one fails the test.
 */
using System.Globalization;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Domain.Factories;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.CentroServizi.Domain.Services;
using Xunit;

namespace Priberex.DmcPlus.Tests;

/// <summary>
/// Rules carried by the domain's factories and services, run on the domain's own classes with
/// in-memory repositories.
/// </summary>
public class DomainTests
{
    [Fact]
    public async Task La_scheda_nuova_ha_dal_centro_una_configurazione_sms_per_ogni_tipo()
    {
        var centro = Centro();
        var template = Template("STD");
        var configurazioni = new ConfigurazioniCentro();
        // The centre's configuration is stored before the scheda is created, and the factory is
        // given this repository; the last assertion shows that creating the scheda records the
        // template as used on that configuration.
        configurazioni.Items.Add(await new ConfigurazioneCentroFactory().Crea(centro, template));

        var scheda = await new SchedaDiLavoroFactory(configurazioni).CreaAsync(centro, await Cliente(centro), template);

        Assert.Equal(template.Id, scheda.IdTemplateMasterCheck);
        // For every TipoNotificaSms value, the scheda must give back a configuration of that same
        // type.
        Assert.All(TipoNotificaSms.GetAll(), t => Assert.Equal(t, scheda.ConfigurazioneNotificaSms(t).TipoNotifica));
        Assert.Contains(template.Id, configurazioni.Items[0].IdsTemplateMasterCheckUtilizzati);
    }

    [Fact]
    public void Il_controllo_versioni_confronta_solo_le_versioni_inviate_e_memorizzate()
    {
        var servizio = new ControlloVersioniService();
        // Only Version and CrmVersion are stored; ErpVersion stays Nothing.
        var aggregate = new Versioni { Version = 5, CrmVersion = "c1".ToMaybe() };

        // Trace: "5" matches Version 5 and "c1" matches the stored CRM version; "e9" is sent for
        // ERP, but no ERP version is stored, so it is not compared and the check passes.
        Assert.True(servizio.CheckVersione(aggregate, "5", "c1", "e9"));
        // Empty strings for all three pass, so a value that is not sent is not compared.
        Assert.True(servizio.CheckVersione(aggregate, "", "", ""));
        // A stale version (4 against 5) or a different CRM version (c2 against c1) makes the check
        // fail even when the other values match.
        Assert.False(servizio.CheckVersione(aggregate, "4", "c1", ""));
        Assert.False(servizio.CheckVersione(aggregate, "5", "c2", ""));
    }

    [Fact]
    public void L_hash_salato_si_verifica_solo_con_la_password_giusta()
    {
        var servizio = new HashingService();

        var hash = servizio.Hash("Segreta!1");

        Assert.True(servizio.Validate("Segreta!1", hash));
        Assert.False(servizio.Validate("segreta!1", hash));
        // Two hashes of the same password differ, so each Hash call uses a new salt.
        Assert.NotEqual(hash.Hash, servizio.Hash("Segreta!1").Hash);
        // A HashedString built straight from the plain password does not validate.
        Assert.False(servizio.Validate("Segreta!1", new HashedString("Segreta!1")));
    }

    [Fact]
    public async Task L_sms_si_invia_nello_stato_consentito_fino_al_massimo_per_scheda()
    {
        var centro = Centro();
        var template = Template("STD");
        var centri = new Centri();
        centri.Items.Add(centro);
        var sistema = new ConfigurazioniSistema();
        sistema.Items.Add(Sistema(template, template));
        // AvvisoTermineLavori is configured with a maximum of 1 in state Inserita, and
        // AvvisoAnomalie with a maximum of 1 in InConsegna; RingraziamentoVisita has no entry.
        sistema.Items[0].ImpostaConfigurazioniNotificheSms(new[]
        {
            new ConfigurazioneSistemaNotificaSms(TipoNotificaSms.AvvisoTermineLavori, 1, new[] { StatoSchedaDiLavoro.Inserita }, false),
            new ConfigurazioneSistemaNotificaSms(TipoNotificaSms.AvvisoAnomalie, 1, new[] { StatoSchedaDiLavoro.InConsegna }, false)
        });
        var invii = new InviiSms();
        var servizio = new NotificaSmsService(centri, sistema, invii, new InvioNotificaSmsFactory());
        // The ConfigurazioniCentro passed here is empty; the assertions below rely on a new scheda
        // being in a state where AvvisoTermineLavori is allowed.
        var scheda = await new SchedaDiLavoroFactory(new ConfigurazioniCentro()).CreaAsync(centro, await Cliente(centro), template);

        // Trace: AvvisoAnomalie is refused in this state, RingraziamentoVisita has no system entry
        // and is refused, and AvvisoTermineLavori is allowed while zero sends are below its
        // maximum of 1.
        Assert.False(await servizio.InvioConsentitoAsync(scheda, TipoNotificaSms.AvvisoAnomalie));
        Assert.False(await servizio.InvioConsentitoAsync(scheda, TipoNotificaSms.RingraziamentoVisita));
        Assert.True(await servizio.InvioConsentitoAsync(scheda, TipoNotificaSms.AvvisoTermineLavori));

        await servizio.InviaNotificaAsync(scheda, TipoNotificaSms.AvvisoTermineLavori, "La sua auto è pronta");

        var invio = Assert.Single(invii.Items);
        // The send is stored against the scheda by type name and id, with the message text as
        // Dati.
        Assert.Equal((nameof(SchedaDiLavoro), scheda.Id, "La sua auto è pronta"), (invio.AggregateType, invio.AggregateId, invio.Dati));
        // InviiSms now counts one record for this scheda and type, which reaches the maximum: the
        // check refuses, and a forced send throws DomainException without adding a second record.
        Assert.False(await servizio.InvioConsentitoAsync(scheda, TipoNotificaSms.AvvisoTermineLavori));
        await Assert.ThrowsAsync<DomainException>(() => servizio.InviaNotificaAsync(scheda, TipoNotificaSms.AvvisoTermineLavori, "di nuovo"));
        Assert.Single(invii.Items);
    }

    [Fact]
    public async Task Il_template_predefinito_e_quello_del_cliente_se_il_centro_lo_usa_altrimenti_quello_del_centro()
    {
        var centro = Centro();
        var (delCentro, delCliente, nonUsato, light) = (Template("CEN"), Template("CLI"), Template("OLD"), Template("LGT"));
        var templates = new Templates();
        templates.Items.AddRange(new[] { delCentro, delCliente, nonUsato, light });
        var configurazioni = new ConfigurazioniCentro();
        configurazioni.Items.Add(await new ConfigurazioneCentroFactory().Crea(centro, delCentro));
        // delCliente is marked as used by the centre's configuration while nonUsato is not;
        // Sistema puts light on the system configuration.
        configurazioni.Items[0].UtilizzaTemplateMasterCheckPerCentro(delCliente);
        var sistema = new ConfigurazioniSistema();
        sistema.Items.Add(Sistema(Template("SYS"), light));
        var servizio = new TemplateMasterCheckService(sistema, configurazioni, templates);
        var cliente = await Cliente(centro);

        // Trace: a customer with no default gets the centre's delCentro; a default the centre uses
        // (delCliente) wins; a default it does not use (nonUsato) is passed over and delCentro
        // comes back.
        Assert.Equal(delCentro, (await servizio.TemplateMasterCheckPredefinitoAsync(centro, cliente, new Nothing<Veicolo>())).ForceGetValue());
        cliente.ImpostaTemplateMasterCheckPredefinito(delCliente.Id);
        Assert.Equal(delCliente, (await servizio.TemplateMasterCheckPredefinitoAsync(centro, cliente, new Nothing<Veicolo>())).ForceGetValue());
        cliente.ImpostaTemplateMasterCheckPredefinito(nonUsato.Id);
        Assert.Equal(delCentro, (await servizio.TemplateMasterCheckPredefinitoAsync(centro, cliente, new Nothing<Veicolo>())).ForceGetValue());
        // A centre built with the light flag gets the system's light template, even though the
        // customer still has a default set.
        Assert.Equal(light, (await servizio.TemplateMasterCheckPredefinitoAsync(Centro(light: true), cliente, new Nothing<Veicolo>())).ForceGetValue());
    }

    /// <summary>
    /// Builds a new Proprieta and Centro with fixed codes and every optional field set to Nothing;
    /// light is passed as the centre's light-version flag.
    /// </summary>
    private static Centro Centro(bool light = false) =>
        new CentroFactory().Crea(
            new ProprietaFactory().Crea(CodiceProprieta.Parse("P1"), RagioneSociale.Parse("Proprietà"), PartitaIva.Parse("01234567890")),
            CodiceCentro.Parse("C1"), NomeCentro.Parse("Centro"), new Nothing<string>(),
            new Recapito("Via Roma", "1", Cap.Parse("20100"), "Milano", "Milano", "MI", "IT"), new Nothing<string>(),
            new Nothing<Email>(), new Nothing<string>(), light, new Nothing<string>(), new Nothing<string>(), new Nothing<string>());

    /// <summary>
    /// A B2C customer of the given centre with first name, surname and phone set and every other
    /// field Nothing.
    /// </summary>
    private static Task<Cliente> Cliente(Centro centro) =>
        new ClienteFactory().CreaB2CAsync(centro, new AnagraficaClienteB2C("Mario".ToMaybe(), "Rossi", "3331234567".ToMaybe(),
            new Nothing<string>(), new Nothing<Email>(), new Nothing<string>(), new Nothing<string>(), new Nothing<string>(),
            new Nothing<string>(), new Nothing<string>()));

    /// <summary>
    /// A global template whose code is the given text, which is also passed as its second argument.
    /// </summary>
    private static TemplateMasterCheck Template(string codice) =>
        new TemplateMasterCheckFactory().CreaGlobale(CodiceTemplateMasterCheck.Parse(codice), codice);

    /// <summary>
    /// The system configuration under the invariant culture; light is passed for both of the last
    /// two template arguments.
    /// </summary>
    private static ConfigurazioneSistema Sistema(TemplateMasterCheck predefinito, TemplateMasterCheck light) =>
        new ConfigurazioneSistemaFactory().Crea(CultureInfo.InvariantCulture, predefinito, light, light);

    /// <summary>
    /// A minimal IGestioneVersioni for the version check: the CRM and ERP codes are always Nothing,
    /// and the tests set only Version and CrmVersion.
    /// </summary>
    private class Versioni : IGestioneVersioni
    {
        public Identity Id { get; } = Identity.NewIdentity();
        public Maybe<CodiceEsterno> CodiceCrm { get; } = new Nothing<CodiceEsterno>();
        public Maybe<CodiceEsterno> CodiceErp { get; } = new Nothing<CodiceEsterno>();
        public ulong Version { get; init; }
        public Maybe<string> CrmVersion { get; init; } = new Nothing<string>();
        public Maybe<string> ErpVersion { get; init; } = new Nothing<string>();
    }

    /// <summary>In-memory repository: only the members these tests reach do anything.</summary>
    private abstract class Archivio<T> where T : AuditedAggregateRoot
    {
        public List<T> Items { get; } = new();
        /// <summary>
        /// Finds by Identity equality over the list.
        /// </summary>
        public Task<Maybe<T>> FindAsync(Identity id) => Task.FromResult(Items.FirstOrDefault(x => x.Id == id).ToMaybe());
        public Task SaveAsync(T aggregate)
        {
            // List.Contains uses the aggregate's Equals, so saving the same aggregate twice keeps
            // one entry; the list holds the instance, so later changes to it are seen without
            // saving again.
            if (!Items.Contains(aggregate)) Items.Add(aggregate);
            return Task.CompletedTask;
        }
        /// <summary>
        /// The extra event types are ignored.
        /// </summary>
        public Task SaveAsync(T aggregate, IEnumerable<Type> additionalEventTypes) => SaveAsync(aggregate);
        public Task RemoveAsync(T aggregate) => throw new NotSupportedException();
        public Task SoftDeleteAsync(T aggregate) => throw new NotSupportedException();
        public Task UnDeleteAsync(T aggregate) => throw new NotSupportedException();
        public Task<Maybe<T>> FindIncludingSoftDeletedAsync(Identity id) => throw new NotSupportedException();
    }

    private class Centri : Archivio<Centro>, ICentroRepository
    {
        public Task<Maybe<Centro>> FindByCodiceCentroAsync(CodiceCentro codiceCentro) => throw new NotSupportedException();
        public Task<Maybe<Centro>> FindByCodiceAsync(Identity idProprieta, CodiceCentro codice) => throw new NotSupportedException();
        public Task<IEnumerable<Centro>> CentriAttiviAsync() => throw new NotSupportedException();
    }

    private class ConfigurazioniSistema : Archivio<ConfigurazioneSistema>, IConfigurazioneSistemaRepository
    {
        /// <summary>
        /// The first stored configuration is taken as the system's, so the tests add exactly one.
        /// </summary>
        public Task<Maybe<ConfigurazioneSistema>> ConfigurazioneSistemaAsync() => Task.FromResult(Items.FirstOrDefault().ToMaybe());
    }

    private class ConfigurazioniCentro : Archivio<ConfigurazioneCentro>, IConfigurazioneCentroRepository
    {
        public Task<bool> EsisteConfigurazionePerCentroAsync(Identity idCentro) => throw new NotSupportedException();
        /// <summary>
        /// Matches by the centre's id, so a centre with no stored configuration gets an empty
        /// result.
        /// </summary>
        public Task<Maybe<ConfigurazioneCentro>> ConfigurazioneCentroAsync(Centro centro) =>
            Task.FromResult(Items.FirstOrDefault(c => c.IdCentro == centro.Id).ToMaybe());
    }

    private class Templates : Archivio<TemplateMasterCheck>, ITemplateMasterCheckRepository
    {
        /// <summary>
        /// Ignores the centre and finds by id among all stored templates.
        /// </summary>
        public Task<Maybe<TemplateMasterCheck>> TemplateCentroPerIdAsync(Identity id, Centro centro) => FindAsync(id);
        /// <summary>
        /// Always empty, so this route never picks a template in these tests, which pass no Veicolo
        /// anyway.
        /// </summary>
        public Task<Maybe<TemplateMasterCheck>> FindByTipoAlimentazioneAsync(Centro centro, Identity idTipoAlimentazione) =>
            Task.FromResult(Maybe.Nothing<TemplateMasterCheck>());
    }

    private class InviiSms : Archivio<InvioNotificaSms>, IInvioNotificaSmsRepository
    {
        /// <summary>
        /// Counts stored sends for the same aggregate id and notification type; this is the count
        /// the SMS test expects to reach the maximum of 1 after one send.
        /// </summary>
        public Task<int> NumeroInviiPerAggregate(AggregateRoot aggregate, TipoNotificaSms tipoNotifica) =>
            Task.FromResult(Items.Count(x => x.AggregateId == aggregate.Id && x.TipoNotifica == tipoNotifica));
    }
}
