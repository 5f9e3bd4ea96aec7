/*
 * Declares asynchronous creation of a TemplateModelliServizi for a given Centro.
 */
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

public interface ITemplateModelliServiziFactory
{
    Task<TemplateModelliServizi> Crea(Centro centro);
}
