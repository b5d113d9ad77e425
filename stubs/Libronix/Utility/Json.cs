// Working replacement for Libronix.Utility.Json (outside code that can't be had): JSON text to and from objects over Newtonsoft.Json (camelCase names, nulls left out, enums as strings).
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Libronix.Utility.Json
{
	public static class JsonUtility
	{
		public static string ToJson(object value) => JsonConvert.SerializeObject(value, s_settings);

		public static T FromJson<T>(string json) => FromJson<T>(json, null);

		public static T FromJson<T>(string json, JsonInputSettings settings) => JsonConvert.DeserializeObject<T>(json, s_settings);

		public static JToken ToJToken(string json)
		{
			using (var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
				return JToken.ReadFrom(reader);
		}

		private static readonly JsonSerializerSettings s_settings = new JsonSerializerSettings
		{
			ContractResolver = new DefaultContractResolver { NamingStrategy = new CamelCaseNamingStrategy() },
			NullValueHandling = NullValueHandling.Ignore,
			DateParseHandling = DateParseHandling.None,
			Converters = { new StringEnumConverter(new CamelCaseNamingStrategy()) },
		};
	}

	public sealed class JsonInputSettings
	{
	}
}
