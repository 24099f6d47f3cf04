/*
 * Describes a JSON-RPC request body. With opt-in serialization only the four JsonProperty members
 * are written, and the constructor sets jsonrpc to "2.0" so it is present unless cleared.
 */
using Newtonsoft.Json;

namespace NortaTor.Classes.Json
{
	[JsonObject(MemberSerialization.OptIn)]
	public class JsonRequest
	{
		public JsonRequest()
		{
			JsonRpc = "2.0";
		}

		/// <summary>
		/// Always 2.0.
		/// </summary>
		[JsonProperty(PropertyName = "jsonrpc", NullValueHandling = NullValueHandling.Ignore)]
		public string JsonRpc { get; set; }

		/// <summary>
		/// Method to invoke.
		/// </summary>
		[JsonProperty(PropertyName = "method")]
		public string Method { get; set; }

		[JsonProperty(PropertyName = "params")]
		public object Params { get; set; }

		[JsonProperty(PropertyName = "id")]
		public object Id { get; set; }
	}
}
