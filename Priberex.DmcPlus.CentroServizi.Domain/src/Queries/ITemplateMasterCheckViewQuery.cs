/*
 * One read builds a Guid-to-string drop-down map of templates for a Centro.
 */
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface ITemplateMasterCheckViewQuery
{
    Task<Dictionary<Guid, string>> DropDownTemplateMasterCheckAsync(Centro centro);
}
