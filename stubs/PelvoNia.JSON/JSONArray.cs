// Stand-in for the vendored JSON library's array: values parsed through System.Text.Json.
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

namespace PelvoNia.JSON
{
	public class JSONArray : IEnumerable<JSONValue>
	{
		private readonly List<JSONValue> values = new List<JSONValue>();

		/// <summary>
		/// Gives null when the text is not a JSON array.
		/// </summary>
		public static JSONArray Parse(string jsonString)
		{
			JSONValue value = JSONValue.Parse(jsonString);
			return value == null ? null : value.Array;
		}

		internal static JSONArray From(JsonElement element)
		{
			JSONArray array = new JSONArray();
			foreach (JsonElement item in element.EnumerateArray())
			{
				array.values.Add(JSONValue.From(item));
			}
			return array;
		}

		public IEnumerator<JSONValue> GetEnumerator()
		{
			return values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
