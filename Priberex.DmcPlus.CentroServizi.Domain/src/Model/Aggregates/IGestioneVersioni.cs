/*
 * Exposes an aggregate's Identity, its optional CRM and ERP codes, a numeric Version, and optional
 * CRM and ERP version strings.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

public interface IGestioneVersioni
{
    Identity Id { get; }
    Maybe<CodiceEsterno> CodiceCrm { get; }
    Maybe<CodiceEsterno> CodiceErp { get; }
    ulong Version { get; }
    Maybe<String> CrmVersion { get; }
    Maybe<String> ErpVersion { get; }
}
