using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

/// <summary>
/// Raised when an API user's password is changed.
/// </summary>
public class PasswordModificataEvent : AuditedAggregateRootDomainEvent
{
	public string Username { get; init; }
	public string Email { get; init; }
	public PasswordModificataEvent(string username, string email)
	{
		Username = username;
		Email = email;
	}
}
