/*
 * Declares a check of an IGestioneVersioni aggregate against DMC, CRM and ERP version strings,
 * returning a bool.
 */
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Services;

public interface IControlloVersioniService
{
    bool CheckVersione(IGestioneVersioni aggregate, string dmcVersion, string crmVersion, string erpVersion);
}
