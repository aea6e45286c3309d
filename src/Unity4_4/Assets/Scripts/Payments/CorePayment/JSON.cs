using System.Collections;
using Newtonsoft.Json.Linq;

namespace Core.Payment
{
	/// <summary>
	/// Decodes the JSON of the store plugin and of the backend's open transactions:
	/// objects become Hashtables, arrays ArrayLists, numbers doubles; null when the text is no JSON.
	/// </summary>
	public static class JSON
	{
		public static object JsonDecode(string json)
		{
			if (string.IsNullOrEmpty(json))
			{
				return null;
			}

			try
			{
				return Decode(JToken.Parse(json));
			}
			catch (Newtonsoft.Json.JsonException)
			{
				return null;
			}
		}

		private static object Decode(JToken token)
		{
			switch (token.Type)
			{
				case JTokenType.Object:
					Hashtable table = new Hashtable();
					foreach (JProperty property in ((JObject)token).Properties())
					{
						table[property.Name] = Decode(property.Value);
					}
					return table;
				case JTokenType.Array:
					ArrayList list = new ArrayList();
					foreach (JToken item in (JArray)token)
					{
						list.Add(Decode(item));
					}
					return list;
				case JTokenType.Integer:
				case JTokenType.Float:
					return token.Value<double>();
				case JTokenType.Boolean:
					return token.Value<bool>();
				case JTokenType.Null:
				case JTokenType.Undefined:
					return null;
				default:
					return token.Value<string>();
			}
		}
	}
}
