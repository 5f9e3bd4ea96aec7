/*
 * Init-only record with an Identity and three text fields, Codice, RagioneSociale and PartitaIva,
 * each defaulting to empty rather than null.
 */
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class ProprietaView
{
    public Identity Id          { get; init; } = Identity.Empty;
    public string   Codice      { get; init; } = string.Empty;
    public string   RagioneSociale       { get; init; } = string.Empty;
    public string   PartitaIva  { get; init; } = string.Empty;
}
