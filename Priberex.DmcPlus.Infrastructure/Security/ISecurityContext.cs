namespace Priberex.DmcPlus.Infrastructure.Security;

/// <summary>
/// Describes the caller of the current request. The host supplies it, rebuilt from the claims
/// issued at sign-in.
/// </summary>
public interface ISecurityContext
{
    /// <summary>
    /// The call comes from the ERP integration.
    /// </summary>
    bool IsErp { get; }

    /// <summary>
    /// The call comes from the CRM integration.
    /// </summary>
    bool IsCrm { get; }

    string CurrentUserUsername { get; }

    /// <summary>
    /// Code of the centre selected by the user; null when none is selected.
    /// </summary>
    string? CurrentUserCodiceCentro { get; }

    /// <summary>
    /// Id of the operator (Addetto) acting for the user; null when there is none.
    /// </summary>
    Guid? IdAddetto { get; }
}
