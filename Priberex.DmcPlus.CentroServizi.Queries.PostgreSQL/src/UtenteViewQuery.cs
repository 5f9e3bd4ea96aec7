/*
 * Builds the paged user list. The search text is split into words, each word narrows the
 * UtenteView query, and the filtered query is handed to QueryAsync with a projection to
 * ListaUtentiQueryModel.
 */
using System;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class UtenteViewQuery : EFQuery<UtenteView>, IUtenteViewQuery
{
    public UtenteViewQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess)
    {
    }

    public async Task<PagedQueryResult<ListaUtentiQueryModel>> ListaUtentiAsync(ListaUtentiQueryParameters parameters)
    {
        var query = this.BuildQuery();

        // RemoveEmptyEntries drops the blanks left by repeated spaces; an empty search text yields
        // no fragments and so applies no filter.
        var searchTextFragments = parameters.SearchText.Split(" ", StringSplitOptions.RemoveEmptyEntries);
        foreach (var searchTextFragment in searchTextFragments)
        {
            // Each fragment adds its own Where, so the fragments combine with AND. For example,
            // "ros mar" keeps only users whose name or username contains both "ros" and "mar",
            // ignoring case.
            query = query.Where(x => 
                 EF.Functions.ILike(x.Denominazione, $"%{searchTextFragment}%") 
                 || EF.Functions.ILike(x.Username, $"%{searchTextFragment}%") 
            );
        }
        
        return await this.QueryAsync(query, parameters,
            x => new ListaUtentiQueryModel(
                x.Id.Value, 
                x.Denominazione,
                x.Username,
                x.Email,
                ProfiloUtente.ParseCodice(x.Profilo).ToString(),
                x.Abilitato
            )
        );
    }
}
