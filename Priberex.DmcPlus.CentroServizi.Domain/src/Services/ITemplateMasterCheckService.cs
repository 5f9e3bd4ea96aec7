/*
 * Declares selection of a default TemplateMasterCheck from a Centro, a Cliente and an optional
 * Veicolo; the result may be empty.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Services;

public interface ITemplateMasterCheckService
{
    Task<Maybe<TemplateMasterCheck>> TemplateMasterCheckPredefinitoAsync(Centro centro, Cliente cliente, Maybe<Veicolo> veicolo);
}
