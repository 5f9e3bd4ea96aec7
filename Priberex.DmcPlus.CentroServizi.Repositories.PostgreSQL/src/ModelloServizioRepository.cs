/*
 * Reads and removes ModelloServizio aggregates in PostgreSQL through an EF repository base that
 * also gets a domain event bus. The centre of each model is stored as JSON, so both queries
 * serialize the empty Maybe and the centre id with the injected serializer and compare them by
 * JSON containment. A model whose centre is the empty Maybe counts as standard. Removal runs an
 * extra validator before the base removal logic finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Events.EF;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Repositories;
using Priberex.DmcPlus.CentroServizi.Domain.Services;
using Priberex.DmcPlus.Infrastructure.Services;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL
{
	public class ModelloServizioRepository: RaiseEventsAuditedEFRepository<ModelloServizio>, IModelloServizioRepository
	{
		private readonly IEliminazioneModelloServizioValidator eliminazioneModelloServizioValidator;
	    private readonly IJsonSerializerService jsonSerializerService;

		public ModelloServizioRepository(IEliminazioneModelloServizioValidator eliminazioneModelloServizioValidator, IJsonSerializerService jsonSerializerService, IDbContextAccess dbContextAccess, ICurrentUserInfoProvider currentUserInfoProvider, IDomainEventBus domainEventBus)
			: base(dbContextAccess, currentUserInfoProvider, domainEventBus)
		{
			this.eliminazioneModelloServizioValidator = eliminazioneModelloServizioValidator;
			this.jsonSerializerService = jsonSerializerService;
		}

		public async Task<IEnumerable<ModelloServizio>> ModelliServizioStandardAsync()
		{
			// Rows whose IdCentro is JSON-contained in the serialized empty Maybe are the ones
			// with no centre.
			var nothing = jsonSerializerService.Serialize(new Nothing<Identity>());
			return await BuildBaseQuery(true).Where(x => 
								Microsoft.EntityFrameworkCore.NpgsqlJsonDbFunctionsExtensions.JsonContained(EF.Functions, x.IdCentro, nothing)
								).ToListAsync();
		}

		public async Task<IEnumerable<ModelloServizio>> ModelliServizioPerCentroAsync(Centro centro, IEnumerable<Identity> ids)
		{
			var nothing = jsonSerializerService.Serialize(new Nothing<Identity>());
			// The centre id is wrapped in a Maybe so its JSON has the same shape as the stored
			// IdCentro.
			var idCentro = jsonSerializerService.Serialize(centro.Id.ToMaybe());
			// Standard models and the centre's own models both qualify, but only if their Id is in
			// ids; an empty ids gives an empty result.
			return await BuildBaseQuery(true).Where(x => 
								(Microsoft.EntityFrameworkCore.NpgsqlJsonDbFunctionsExtensions.JsonContained(EF.Functions, x.IdCentro, nothing)
									|| Microsoft.EntityFrameworkCore.NpgsqlJsonDbFunctionsExtensions.JsonContains(EF.Functions, x.IdCentro, idCentro))
								&& ids.Contains(x.Id)
								).ToListAsync();
		}
		
		protected override async Task OnBeforeRemoveAsync(ModelloServizio aggregate)
		{
			await base.OnBeforeRemoveAsync(aggregate);
			// Runs after the base hook; any exception from the validator propagates out of this
			// hook.
			await eliminazioneModelloServizioValidator.ValidateAsync(aggregate);
		}
	}
}
