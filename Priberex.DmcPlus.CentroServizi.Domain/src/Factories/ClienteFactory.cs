/*
 * Creates private (B2C) or business (B2B) customers of a centre, each with a fresh identity. The
 * work is synchronous, and the result comes back wrapped in a completed Task.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

/// <summary>
/// Duplicates are not checked here: the callers that need it ask IClienteQuery before saving.
/// </summary>
internal class ClienteFactory : IClienteFactory
{
    /// <summary>
    /// This overload and the B2B one below it pass no CRM or ERP code. The last two overloads add
    /// those codes.
    /// </summary>
    public Task<Cliente> CreaB2CAsync(Centro centro, AnagraficaClienteB2C anagraficaB2C) =>
        Task.FromResult(new Cliente(Identity.NewIdentity(), centro, anagraficaB2C));

    public Task<Cliente> CreaB2BAsync(Centro centro, AnagraficaClienteB2B anagraficaB2B) =>
        Task.FromResult(new Cliente(Identity.NewIdentity(), centro, anagraficaB2B));

    /// <summary>
    /// crmId and erpId are passed through unchanged after the personal data, the CRM code first,
    /// and either may be Nothing.
    /// </summary>
    public Task<Cliente> CreaB2CAsync(Centro centro, AnagraficaClienteB2C anagraficaB2C, Maybe<CodiceEsterno> crmId, Maybe<CodiceEsterno> erpId) =>
        Task.FromResult(new Cliente(Identity.NewIdentity(), centro, anagraficaB2C, crmId, erpId));

    public Task<Cliente> CreaB2BAsync(Centro centro, AnagraficaClienteB2B anagraficaB2B, Maybe<CodiceEsterno> crmId, Maybe<CodiceEsterno> erpId) =>
        Task.FromResult(new Cliente(Identity.NewIdentity(), centro, anagraficaB2B, crmId, erpId));
}
