/*
 * Paged query input for ListaLavoriQueryModel, adding an IdSchedaDiLavoro Guid that is Guid.Empty
 * until set.
 */
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;

public class ListaLavoriQueryParameters:PagedQueryParameters<ListaLavoriQueryModel>
{
   public Guid IdSchedaDiLavoro { get; set; }
}
