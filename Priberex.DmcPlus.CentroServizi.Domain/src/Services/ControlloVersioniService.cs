using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Services;

/// <summary>
/// Optimistic check for the external systems: each version the caller sends must be the one stored
/// on the aggregate. A version left empty by the caller, or not yet stored for CRM/ERP, is not
/// compared. The DMC version is the aggregate's own Version, as it is handed out (e.g. "3").
/// </summary>
internal class ControlloVersioniService : IControlloVersioniService
{
    public bool CheckVersione(IGestioneVersioni aggregate, string dmcVersion, string crmVersion, string erpVersion) =>
        Coincide(aggregate.Version.ToString(), dmcVersion)
        && aggregate.CrmVersion.Match(v => Coincide(v, crmVersion), true)
        && aggregate.ErpVersion.Match(v => Coincide(v, erpVersion), true);

    private static bool Coincide(string versioneMemorizzata, string versioneRicevuta) =>
        string.IsNullOrWhiteSpace(versioneRicevuta) || versioneRicevuta.Trim() == versioneMemorizzata;
}
