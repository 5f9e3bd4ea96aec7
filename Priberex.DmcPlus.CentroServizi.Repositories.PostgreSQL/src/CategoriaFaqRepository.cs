/*
 * Stores CategoriaFaq aggregates through the audited, event-raising EF base repository. Before any
 * category is removed, it runs the base pre-removal logic and then the category-deletion
 * validator.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Events.EF;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.CentroServizi.Domain.Services;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;

public class CategoriaFaqRepository : RaiseEventsAuditedEFRepository<CategoriaFaq>, ICategoriaFaqRepository
{
    private readonly IEliminazioneCategoriaFaqValidator eliminazioneCategoriaFaqValidator;
    
    public CategoriaFaqRepository(IEliminazioneCategoriaFaqValidator eliminazioneCategoriaFaqValidator, IDbContextAccess dbContextAccess, ICurrentUserInfoProvider currentUserInfoProvider, IDomainEventBus domainEventBus)
        : base(dbContextAccess, currentUserInfoProvider, domainEventBus)
        => this.eliminazioneCategoriaFaqValidator = eliminazioneCategoriaFaqValidator;

    protected override async Task OnBeforeRemoveAsync(CategoriaFaq aggregate)
    {
        await base.OnBeforeRemoveAsync(aggregate);
        // This runs after the base hook. Any exception the validator throws leaves this hook
        // unhandled and reaches the caller of the removal.
        await eliminazioneCategoriaFaqValidator.ValidateAsync(aggregate);
    }
}
