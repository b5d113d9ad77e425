// Working replacement for Logos.Mobile application info (outside code that can't be had): the application's name and its consumer token and secret.
namespace Logos.Mobile
{
	public abstract class ApplicationInfo
	{
		protected ApplicationInfo(string applicationName)
		{
			ApplicationName = applicationName;
		}

		public string ApplicationName { get; }

		public abstract ConsumerInfo GetConsumerInfo();
	}

	public class AccountsApplicationInfo : ApplicationInfo
	{
		public AccountsApplicationInfo(string applicationName, bool useSecureConsumer, ConsumerInfo secureConsumerInfo, ConsumerInfo testConsumerInfo, string urlScheme)
			: base(applicationName)
		{
			m_consumerInfo = useSecureConsumer ? secureConsumerInfo : testConsumerInfo;
		}

		public override ConsumerInfo GetConsumerInfo() => m_consumerInfo;

		readonly ConsumerInfo m_consumerInfo;
	}

	public sealed class ConsumerInfo
	{
		public ConsumerInfo(string token, string secret)
		{
			Token = token;
			Secret = secret;
		}

		public string Token { get; }
		public string Secret { get; }
	}
}
