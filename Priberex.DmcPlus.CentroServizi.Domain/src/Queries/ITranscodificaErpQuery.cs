/*
 * One generic lookup maps an ERP name and value to a Maybe string.
 */
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface ITranscodificaErpQuery
{
    /// <summary>
    /// T appears in no parameter, so callers must state it explicitly.
    /// </summary>
    Task<Maybe<string>> ValoreDmc<T>(string nomeErp, string valoreErp);
}
