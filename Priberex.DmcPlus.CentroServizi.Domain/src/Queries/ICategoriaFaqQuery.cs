/*
 * Declares a Maybe detail lookup for a CategoriaFaq by Identity and a parameterless Guid-to-string
 * dropdown.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface ICategoriaFaqQuery
{
    Task<Maybe<DettaglioCategoriaFaq>> DettaglioCategoriaFaqAsync(Identity id);
    Task<Dictionary<Guid, string>> DropDownCategorieFaqAsync();
}
