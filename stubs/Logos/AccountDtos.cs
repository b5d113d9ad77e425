// Working replacement for the Logos.AccountServices client DTOs (outside code that can't be had): plain DTOs for a user and the user's OAuth access credentials (read from JSON), and the error raised when the user must sign in again.
namespace Logos.AccountServices.OAuth.Client.Dtos
{
	public sealed class UserAccessCredentialsDto
	{
		public int UserId { get; set; }
		public int? ImpersonatorId { get; set; }
		public AccessCredentialsDto AccessCredentials { get; set; }
	}

	public sealed class AccessCredentialsDto
	{
		public string Token { get; set; }
		public string Secret { get; set; }
	}
}

namespace Logos.AccountServices.V1.Client.Dtos.Users
{
	public sealed class UserDto
	{
		public int Id { get; set; }
		public PrivacyPairDto<string> Email { get; set; }
		public PrivacyPairDto<string> Alias { get; set; }
	}

	public sealed class PrivacyPairDto<T>
	{
		public PrivacyPairDto(T value)
		{
			Value = value;
		}

		public T Value { get; }
	}
}

namespace Logos.AccountServices.V1.Client.Errors
{
	public class NeedsAuthenticationException : System.Exception
	{
	}
}
