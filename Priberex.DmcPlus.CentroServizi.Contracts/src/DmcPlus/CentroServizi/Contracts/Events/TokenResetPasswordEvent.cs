using Priberex.DddInfrastructure.Events;

namespace Priberex.DmcPlus.CentroServizi.Contracts.Events;

/// <summary>
/// Raised when a password reset token is issued to an API user.
/// </summary>
public class TokenResetPasswordEvent : AuditedAggregateRootDomainEvent
{
	public string Token { get; init; }
	public string Username { get; init; }
	public string Email { get; init; }
	public TokenResetPasswordEvent(string token, string username, string email)
	{
		Token = token;
		Username = username;
		Email = email;
	}
}
