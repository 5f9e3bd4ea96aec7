using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

/// <summary>
/// The template starts empty; its caller sets the services.
/// </summary>
internal class TemplateModelliServiziFactory : ITemplateModelliServiziFactory
{
    public Task<TemplateModelliServizi> Crea(Centro centro) =>
        Task.FromResult(new TemplateModelliServizi(Identity.NewIdentity(), centro));
}
