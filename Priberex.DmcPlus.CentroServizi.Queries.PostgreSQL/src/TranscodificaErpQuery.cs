/*
 * Maps a value coming from an ERP to its DMC value by finding a TranscodificaErp row that matches
 * the ERP name, the data type and the ERP value.
 */
using System.Linq;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public sealed class TranscodificaErpQuery : EFAggregateRootQuery<TranscodificaErp>, ITranscodificaErpQuery
{
    public TranscodificaErpQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess)
    {
    }

    public async Task<Maybe<string>> ValoreDmc<T>(string nomeErp, string valoreErp)
    {
        // The data type key is the simple type name without namespace, so for T = int it is
        // "Int32".
        var tipoDato = typeof(T).Name;
        // ILike makes the ERP value match case-insensitive, and % or _ inside valoreErp act as
        // pattern wildcards; the first matching row is used.
        var transcodifica = await this.BuildBaseQuery(true)
            .FirstOrDefaultAsync(x => x.NomeErp == nomeErp &&
                                      x.TipoDato == tipoDato &&
                                      EF.Functions.ILike(x.ValoreErp, valoreErp));

        // When no row matches, the result is Nothing instead of null.
        return transcodifica?.ValoreDmc.ToMaybe() ?? new Nothing<string>();
    }
}
