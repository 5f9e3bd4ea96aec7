/*
 * Declares asynchronous creation of a Cliente belonging to a Centro, with separate methods for B2C
 * and B2B anagrafica data.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories
{
    public interface IClienteFactory
    {
        Task<Cliente> CreaB2CAsync(
            Centro centro,
            AnagraficaClienteB2C anagraficaB2C);

        Task<Cliente> CreaB2BAsync(
            Centro centro,
            AnagraficaClienteB2B anagraficaB2B);

        /// <summary>
        /// These overloads also take optional CRM and ERP CodiceEsterno identifiers; the shorter
        /// overloads take neither, and each overload still returns a Task that must be awaited.
        /// </summary>
        Task<Cliente> CreaB2CAsync(
            Centro centro,
            AnagraficaClienteB2C anagraficaB2C,
            Maybe<CodiceEsterno> crmId,
            Maybe<CodiceEsterno> erpId);

        Task<Cliente> CreaB2BAsync(
            Centro centro,
            AnagraficaClienteB2B anagraficaB2B,
            Maybe<CodiceEsterno> crmId,
            Maybe<CodiceEsterno> erpId);
    }
}
