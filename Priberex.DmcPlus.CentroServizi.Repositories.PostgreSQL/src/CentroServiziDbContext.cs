/*
 * Exposes the service-centre domain model to Entity Framework Core on PostgreSQL, building on a
 * shared generic context base that is specialised with this class as its own type argument.
 * Application code reads and writes each aggregate or entity through the typed sets declared here,
 * and the base class receives this assembly through a delegate.
 */
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Microsoft.EntityFrameworkCore;
using System;
using System.Reflection;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

public class CentroServiziDbContext : PostgreSQLDbContextBase<CentroServiziDbContext>
{
    /// <summary>
    /// The delegate runs only when it is invoked, not when the context is built. It always returns
    /// the assembly that contains this class, so an assembly lookup through it resolves to this
    /// repositories project even when it is called from base-class code in another assembly.
    /// </summary>
    public override Func<Assembly> ExecutingAssembly => () => Assembly.GetExecutingAssembly();

    /// <summary>
    /// Each set is a getter-only property that calls Set&lt;T&gt;() on every access, so there is no
    /// backing field to assign. EF Core still finds public DbSet properties by their getters and
    /// adds those types to the model. Accessing a set whose type is not part of the model fails at
    /// use.
    /// </summary>
    public DbSet<ConfigurazioneSistema> ConfigurazioniSistema => Set<ConfigurazioneSistema>();
    public DbSet<MarcaPneumatico> MarchePneumatici => Set<MarcaPneumatico>();
    public DbSet<Proprieta> Proprieta => Set<Proprieta>();
    public DbSet<Centro> Centri => Set<Centro>();
    public DbSet<Addetto> Addetti => Set<Addetto>();
    public DbSet<Ponte> Ponti => Set<Ponte>();
    public DbSet<ConfigurazioneCentro> ConfigurazioniCentro => Set<ConfigurazioneCentro>();
    public DbSet<ModelloServizio> ModelliServizio => Set<ModelloServizio>();
    public DbSet<PacchettoServizi> PacchettiServizi => Set<PacchettoServizi>();
    public DbSet<ModelloControlloMasterCheck> ModelliControlloMasterCheck => Set<ModelloControlloMasterCheck>();
    public DbSet<TemplateMasterCheck> TemplateMasterCheck => Set<TemplateMasterCheck>();
    public DbSet<TemplateModelliServizi> TemplateModelliServizi => Set<TemplateModelliServizi>();
    public DbSet<Cliente> Clienti => Set<Cliente>();
    public DbSet<Veicolo> Veicoli => Set<Veicolo>();
    public DbSet<SchedaDiLavoro> SchedeDiLavoro => Set<SchedaDiLavoro>();
    public DbSet<Lavoro> Lavori => Set<Lavoro>();
    public DbSet<LavoroAggiuntoDalTecnico> LavoriAggiuntiDalTecnico => Set<LavoroAggiuntoDalTecnico>();
    public DbSet<LavoroAddizionale> LavoriAddizionali => Set<LavoroAddizionale>();
    public DbSet<PneumaticoInUso> PneumaticiInUso => Set<PneumaticoInUso>();
    public DbSet<PneumaticoSmontato> PneumaticiSmontati => Set<PneumaticoSmontato>();
    public DbSet<PneumaticoVenduto> PneumaticiVenduti => Set<PneumaticoVenduto>();
    public DbSet<PneumaticoInDeposito> PneumaticiInDeposito => Set<PneumaticoInDeposito>();
    public DbSet<ProblemaRilevato> ProblemiRilevati => Set<ProblemaRilevato>();
    public DbSet<ControlloMasterCheck> ControlliMasterCheck => Set<ControlloMasterCheck>();
    public DbSet<MasterCheck> MasterCheck => Set<MasterCheck>();
    public DbSet<DispositivoAcquisizioneFirma> DispositiviAcquisizioneFirma => Set<DispositivoAcquisizioneFirma>();
    public DbSet<UtenteApi> UtentiApi => Set<UtenteApi>();
    public DbSet<LongRunningOperation> LongRunningOperations => Set<LongRunningOperation>();
    public DbSet<InvioNotificaSms> InviiNotificheSms => Set<InvioNotificaSms>();
    public DbSet<Faq> Faqs => Set<Faq>();
    public DbSet<CategoriaFaq> CategorieFaq => Set<CategoriaFaq>();
    public DbSet<LetturaFaq> LettureFaq => Set<LetturaFaq>();
    public DbSet<Allegato> Allegati => Set<Allegato>();
    public DbSet<Utente> Utenti => Set<Utente>();
    public DbSet<TipoAlimentazione> TipiAlimentazione => Set<TipoAlimentazione>();
    public DbSet<TranscodificaErp> TranscodificheErp => Set<TranscodificaErp>();

    /// <summary>
    /// The options are typed to this context, so options built for a different context type cannot
    /// be passed in. They are forwarded unchanged to the base constructor.
    /// </summary>
    public CentroServiziDbContext(DbContextOptions<CentroServiziDbContext> dbContextOptions) : base(dbContextOptions)
    {
    }
}
