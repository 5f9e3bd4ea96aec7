/*
 * Repository for TemplateMasterCheck aggregates, built on an EF repository base that receives a
 * context accessor, current-user provider and domain event bus. Both lookups accept a template
 * that has no centre (IdCentro equal to a Nothing) or one whose IdCentro matches the given
 * centre's id. Removal first runs the base hook, then the deletion validator.
 */
using System.Linq.Expressions;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Events.EF;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.CentroServizi.Domain.Services;
using Priberex.DmcPlus.Infrastructure.Services;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

public class TemplateMasterCheckRepository
    : RaiseEventsAuditedEFRepository<TemplateMasterCheck>,
        ITemplateMasterCheckRepository
{
    private readonly IEliminazioneTemplateMasterCheckValidator eliminazioneTemplateMasterCheckValidator;
    /// <summary>
    /// Turns an id into JSON text so it can be matched inside the JSON column of associated feeding
    /// types.
    /// </summary>
    private readonly IJsonSerializerService jsonSerializerService;
    public TemplateMasterCheckRepository(IEliminazioneTemplateMasterCheckValidator eliminazioneTemplateMasterCheckValidator, IJsonSerializerService jsonSerializerService, IDbContextAccess dbContextAccess, ICurrentUserInfoProvider currentUserInfoProvider, IDomainEventBus domainEventBus)
        : base(dbContextAccess, currentUserInfoProvider, domainEventBus)
    {
        this.eliminazioneTemplateMasterCheckValidator = eliminazioneTemplateMasterCheckValidator;
        this.jsonSerializerService = jsonSerializerService;
    }
    /// <summary>
    /// Returns the template with this id only when it is global (no centre) or belongs to the given
    /// centre.
    /// </summary>
    public async Task<Maybe<TemplateMasterCheck>> TemplateCentroPerIdAsync(Identity id,Centro centro)
    {
        // A fresh Nothing is compared against IdCentro in the query to select templates not bound
        // to any centre.
        Nothing<Identity> nothing = new ();
        Maybe<Identity> idCentro = centro.Id.ToMaybe();
        return await FindByQueryAsync(x =>
            x.Id == id &&
            (x.IdCentro == nothing || x.IdCentro == idCentro));
    }

    public async Task<Maybe<TemplateMasterCheck>> FindByTipoAlimentazioneAsync(Centro centro,Identity idTipoAlimentazione)
    {
        Nothing<Identity> nothing = new ();
        Maybe<Identity> idCentro = centro.Id.ToMaybe();
        
        // The serialized id v is wrapped as [v], so JsonContains matches when the stored JSON
        // array has v as one of its elements.
        string idTipoAlimentazioneSerialized = jsonSerializerService.Serialize(idTipoAlimentazione);
        // Only non-reserved templates in state Attivo qualify, in addition to the centre and
        // feeding-type filters.
        return await FindByQueryAsync(x=>
            x.Riservato == false &&
            x.Stato == StatoTemplateMasterCheck.Attivo &&
            (x.IdCentro == nothing || x.IdCentro == idCentro) &&
           EF.Functions.JsonContains(x.IdsTipiAlimentazioneAssociati, $"[{idTipoAlimentazioneSerialized}]"));
    }
    
    protected override async Task OnBeforeRemoveAsync(TemplateMasterCheck aggregate)
    {
        await base.OnBeforeRemoveAsync(aggregate);
        // Runs after the base hook, with the aggregate about to be removed.
        await eliminazioneTemplateMasterCheckValidator.ValidateAsync(aggregate);
    }
}
