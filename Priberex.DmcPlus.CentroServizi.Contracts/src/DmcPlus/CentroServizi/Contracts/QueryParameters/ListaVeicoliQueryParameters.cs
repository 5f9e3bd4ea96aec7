/*
 * Paged query input for ListaVeicoliQueryModel. Unlike its siblings, SearchText is nullable and
 * starts null, and IdCliente is explicitly initialised to Guid.Empty.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

public class ListaVeicoliQueryParameters:PagedQueryParameters<ListaVeicoliQueryModel>
{
    public string? SearchText { get; set; }

   public Guid IdCliente { get; set; } = Guid.Empty;
}
