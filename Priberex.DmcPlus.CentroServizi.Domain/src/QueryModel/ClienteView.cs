/*
 * Query-side summary of a cliente: its identity, a proprieta identity, its type, location and
 * contact fields, and an attachment count.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class ClienteView
{
    public Identity Id { get; init; } = Identity.Empty;
    public Identity IdProprieta { get; init; } = Identity.Empty;
    /// <summary>
    /// Tipo is B2C unless the initializer sets it.
    /// </summary>
    public TipoCliente Tipo { get; init; } = TipoCliente.B2C;
    public string Denominazione { get; init; } = string.Empty;
    public string Comune { get; init; } = string.Empty;
    public string Provincia { get; init; } = string.Empty;
    public string Cellulare { get; init; } = string.Empty;
    public string Email { get; init; } = string.Empty;
    /// <summary>
    /// Attachment count, stored as a long, zero when not set.
    /// </summary>
    public long NumeroAllegati { get; init; }
}
