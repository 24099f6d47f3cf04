using NortaTor.Classes.TO;
using Newtonsoft.Json;

namespace NortaTor.Classes.Json
{
	/// <summary>
	/// OptIn means only members marked JsonProperty are read.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class JsonResponse<T>
	{
		/// <summary>
		/// Always 2.0.
		/// </summary>
		[JsonProperty(PropertyName = "jsonrpc", NullValueHandling = NullValueHandling.Ignore)]
		public string JsonRpc { get; set; }

		/// <summary>
		/// Result. Only has a value when there are no errors.
		/// </summary>
		[JsonProperty(PropertyName = "result", NullValueHandling = NullValueHandling.Ignore)]
		public T Result { get; set; }

		/// <summary>
		/// Error. Only has a value when there is an error.
		/// </summary>
		[JsonProperty(PropertyName = "error", NullValueHandling = NullValueHandling.Ignore)]
		public BfException Error { get; set; }

		[JsonProperty(PropertyName = "id")]
		public object Id { get; set; }

		/// <summary>
		/// Computed and never serialized. Replies read through JsonConvert.Import never reach here
		/// with an error, because those throw first.
		/// </summary>
		[JsonIgnore]
		public bool HasError
		{
			get { return Error != null; }
		}
	}
}
