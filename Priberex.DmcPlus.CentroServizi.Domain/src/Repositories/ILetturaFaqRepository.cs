/*
 * Declares LetturaFaq persistence; unlike most repositories here it raises events without the
 * audited base, and it finds a record by a Centro and Faq pair.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Repositories;

public interface ILetturaFaqRepository : IRaiseEventsRepository<LetturaFaq>,
    DddInfrastructure.Core.IRepository<LetturaFaq>
{
    Task<Maybe<LetturaFaq>> FindByCentroFaqAsync(Centro centro, Faq faq);
}
